/*
 * Runs an interactive command that draws the two external or internal tangent lines between two
 * coplanar circles. Execute asks for the mode in a dialog, then picks a first circle and a second,
 * different circle in the same plane. It computes tangent points in the first circle's plane
 * coordinates and adds both lines inside one undo record. A non-success result from any step ends
 * the command with that result, and exceptions are reported and turned into failure.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using System;

namespace VELBEREX
{
    public static class FENSABEX_TANGENT_Logic
    {
        public static Result Execute()
        {
            RhinoDoc doc = RhinoDoc.ActiveDoc;
            // Without an open document nothing can be added, so the command fails before any
            // prompt.
            if (doc == null)
            {
                RhinoApp.WriteLine(ql.sc.BK());
                return Result.Failure;
            }

            try
            {
                FENSABEX_TANGENT_Mode mode;
                Result modeResult = PickModeGUI(out mode);
                if (modeResult != Result.Success)
                    return modeResult;

                Circle circleA;
                Guid idA;
                Result resA = PickCircle(ql.sc.Lz(), Guid.Empty, null, out circleA, out idA);
                if (resA != Result.Success)
                    return resA;

                Circle circleB;
                Guid idB;
                // Passing idA stops the same circle being picked twice, and circleA.Plane limits
                // the second pick to circles in that plane.
                Result resB = PickCircle(ql.sc.lA(), idA, circleA.Plane, out circleB, out idB);
                if (resB != Result.Success)
                    return resB;

                Point3d tA1, tA2, tB1, tB2;
                // False means no tangent pair exists for the chosen mode, e.g. coincident centers,
                // or overlapping circles in internal mode.
                if (!ComputeTangents(circleA, circleB, mode, out tA1, out tB1, out tA2, out tB2))
                {
                    RhinoApp.WriteLine(ql.sc.la());
                    RhinoApp.WriteLine(ql.sc.lB());
                    return Result.Failure;
                }

                // One record lets a single undo remove both lines; the finally block closes it
                // even if adding throws.
                uint undoId = doc.BeginUndoRecord(ql.sc.JA());
                try
                {
                    doc.Objects.AddLine(tA1, tB1);
                    doc.Objects.AddLine(tA2, tB2);
                    doc.Views.Redraw();
                }
                finally
                {
                    doc.EndUndoRecord(undoId);
                }

                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_TANGENT_Config.Error(ql.sc.lb(), ex.Message);
                FENSABEX_TANGENT_Config.Hint(ql.sc.lC());
                return Result.Failure;
            }
        }

        private static Result PickModeGUI(out FENSABEX_TANGENT_Mode modeOut)
        {
            modeOut = FENSABEX_TANGENT_Mode.External;

            try
            {
                using (var dlg = new FENSABEX_TANGENT_ModeDialog())
                {
                    bool ok = dlg.ShowModal(RhinoEtoApp.MainWindow);
                    // Closing the dialog without choosing a mode counts as cancel, not failure.
                    if (!ok || dlg.PickedMode == null)
                        return Result.Cancel;
                    modeOut = dlg.PickedMode.Value;
                    return Result.Success;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_TANGENT_Config.Error(ql.sc.lc(), ex.Message);
                return Result.Failure;
            }
        }

        private static Result PickCircle(string prompt, Guid skipId, Plane? samePlane,
                                         out Circle circleOut, out Guid idOut)
        {
            circleOut = default;
            idOut = Guid.Empty;

            var go = new GetObject();
            go.SetCommandPrompt(prompt);
            go.GeometryFilter = Rhino.DocObjects.ObjectType.Curve;
            go.SubObjectSelect = false;
            // Runs for each candidate during selection; an exception inside rejects that object
            // instead of ending the pick.
            go.SetCustomGeometryFilter((rh, geo, ci) =>
            {
                try
                {
                    if (skipId != Guid.Empty && rh.Id == skipId)
                        return false;
                    // Only ArcCurve objects pass, so a circle stored as another curve type is not
                    // offered.
                    if (!(geo is ArcCurve arc))
                        return false;
                    if (!arc.IsCircle())
                        return false;
                    if (samePlane != null)
                    {
                        Circle candidate;
                        if (!arc.TryGetCircle(out candidate))
                            return false;
                        Plane refPlane = samePlane.Value;
                        double tol = RhinoDoc.ActiveDoc?.ModelAbsoluteTolerance ?? 1e-3;
                        // IsParallelTo gives 1 for same direction, -1 for opposite and 0
                        // otherwise; only 0 rejects, so a circle with a flipped normal still
                        // counts.
                        if (!candidate.Plane.Normal.IsParallelTo(refPlane.Normal, tol).Equals(1))
                        { if (candidate.Plane.Normal.IsParallelTo(refPlane.Normal, tol) == 0) return false; }
                        // Parallel normals are not enough: the center must also lie on the
                        // reference plane within tolerance.
                        double d = Math.Abs(refPlane.DistanceTo(candidate.Center));
                        if (d > tol) return false;
                    }
                    return true;
                }
                catch { return false; }
            });

            if (go.Get() != GetResult.Object)
                return Result.Cancel;

            Rhino.DocObjects.RhinoObject rhObj = go.Object(0).Object();
            ArcCurve curve = go.Object(0).Curve() as ArcCurve;
                if (curve == null || !curve.IsCircle())
                    return Result.Cancel;

                if (!curve.TryGetCircle(out circleOut))
                    return Result.Cancel;

                idOut = rhObj.Id;
                return Result.Success;
        }

        private static bool ComputeTangents(Circle a, Circle b, FENSABEX_TANGENT_Mode mode,
                                            out Point3d tA1, out Point3d tB1,
                                            out Point3d tA2, out Point3d tB2)
        {
            tA1 = tA2 = tB1 = tB2 = Point3d.Origin;

            // Both centers are expressed as (u,v) in the first circle's plane, so the following
            // angles are 2D.
            Plane plane = a.Plane;

            double uA, vA;
            if (!plane.ClosestParameter(a.Center, out uA, out vA))
                return false;
            double uB, vB;
            if (!plane.ClosestParameter(b.Center, out uB, out vB))
                return false;

            double R = a.Radius;
            double r = b.Radius;

            double du = uB - uA;
            double dv = vB - vA;
            double D = Math.Sqrt(du * du + dv * dv);

            // Coincident centers give no direction between them, so there are no tangent lines.
            if (D < RhinoMath.ZeroTolerance)
                return false;

            double gamma = Math.Atan2(dv, du);
            double phi;

            if (mode == FENSABEX_TANGENT_Mode.External)
            {
                double deltaR = R - r;
                double inner = D * D - deltaR * deltaR;
                if (inner < 0) return false;
                // phi is the angle between the center line and the radius to each tangent point,
                // with cos phi = (R-r)/D. With R=2, r=1, D=2: inner = 3, so phi = atan2(1.732,1) =
                // 60°. inner < 0 means one circle lies inside the other.
                phi = Math.Atan2(Math.Sqrt(inner), deltaR);

                tA1 = EvalCircle(plane, uA, vA, R, gamma + phi);
                // For external tangents the radii to the tangent points are parallel, so both
                // circles use the same angle.
                tB1 = EvalCircle(plane, uB, vB, r, gamma + phi);
                tA2 = EvalCircle(plane, uA, vA, R, gamma - phi);
                tB2 = EvalCircle(plane, uB, vB, r, gamma - phi);
            }
            else
            {
                double sumR = R + r;
                double inner = D * D - sumR * sumR;
                if (inner < 0) return false;
                // Here cos phi = (R+r)/D, which fails when the circles overlap. With R=r=1 and
                // D=4: inner = 12, so phi = atan2(3.464,2) = 60°.
                phi = Math.Atan2(Math.Sqrt(inner), sumR);

                tA1 = EvalCircle(plane, uA, vA, R, gamma + phi);
                // Internal tangent radii point in opposite directions, so circle B is evaluated
                // half a turn away.
                tB1 = EvalCircle(plane, uB, vB, r, gamma + phi + Math.PI);
                tA2 = EvalCircle(plane, uA, vA, R, gamma - phi);
                tB2 = EvalCircle(plane, uB, vB, r, gamma - phi - Math.PI);
            }

            return true;
        }

        private static Point3d EvalCircle(Plane plane, double uC, double vC, double radius, double angle)
        {
            double u = uC + radius * Math.Cos(angle);
            double v = vC + radius * Math.Sin(angle);
            return plane.PointAt(u, v);
        }
    }
}
