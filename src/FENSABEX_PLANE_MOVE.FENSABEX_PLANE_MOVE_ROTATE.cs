/*
 * Rotates a closed section curve in place on the planar Brep it lies on, turning it about the
 * origin of the frame built from the curve. After the Brep and local 2D points are found, object
 * snaps are switched off. A custom getter constrained to the frame's plane previews rotations, and
 * the snap setting is restored afterwards. The last previewed angle rotates the local points,
 * which are projected at the frame origin and replace the source curve in one undo step.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

using System;
using System.Collections.Generic;

using A;
using SurfaceProjection;

namespace VELBEREX
{
    public class FENSABEX_PLANE_MOVE_ROTATE : Command
    {
        public override string EnglishName => "FENSABEX_PLANE_MOVE_ROTATE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // This tolerance is used by the frame build, the preview getter and the final
                // projection alike.
                double tol = doc.ModelAbsoluteTolerance;

                var goCurve = new GetObject();
                goCurve.SetCommandPrompt("选择所需剖面");
                goCurve.GeometryFilter = ObjectType.Curve;
                goCurve.SubObjectSelect = false;

                if (goCurve.Get() != GetResult.Object)
                    return Result.Cancel;

                RhinoObject curveObj = goCurve.Object(0).Object();
                Curve curveSource = goCurve.Object(0).Curve();

                // Only closed sections are rotated; anything else ends with Nothing.
                if (curveSource == null || !curveSource.IsClosed)
                {
                    FENSABEX_LOG.Info("旋转剖面：请选择一个闭合截面");
                    return Result.Nothing;
                }

                double distance;
                // The Brep found near the curve is the surface the rotated section is projected
                // back onto.
                Brep brepA = ProjectionLogic.FindNearestBrep(doc, curveSource, curveObj.Id, out distance);
                if (brepA == null)
                {
                    FENSABEX_LOG.Info("无法从当前截面自动构出 Brep");
                    return Result.Nothing;
                }

                List<double[]> aLocalCurvePoints;
                ProjectionFrame frame;
                // On success the local points are {x, y} pairs in the frame, and the frame
                // supplies the origin and axes used below.
                if (!ProjectionLogic.TryBuildFrame(brepA, curveSource, tol, out aLocalCurvePoints, out frame))
                {
                    FENSABEX_LOG.Info("从当前截面自动构出的 Brep 不是与截面匹配的平面区域");
                    return Result.Nothing;
                }

                // The frame origin is both the centre given to the preview getter and the point
                // where the rotated shape is projected at the end.
                Point3d startPt = frame.Origin;

                // The user's snap setting is saved so it can be put back; snaps are off while
                // picking so picks are not pulled onto snap points.
                bool hadOsnap = Rhino.ApplicationSettings.ModelAidSettings.Osnap;
                Rhino.ApplicationSettings.ModelAidSettings.Osnap = false;

                GetResult res;
                // Unlike move and copy, the points are not shifted, and the getter also receives
                // the centre and frame axes; it reports the chosen angle as LastAngle.
                FENSABEX_PLANE_MOVE_RotateGetPoint gp = new FENSABEX_PLANE_MOVE_RotateGetPoint(
                    brepA,
                    aLocalCurvePoints,
                    Vector3d.XAxis,
                    tol,
                    startPt,
                    frame.XAxis,
                    frame.YAxis
                );

                try
                {
                    gp.SetCommandPrompt("选择旋转角度，再次点击确定。");
                    var basePlane = new Plane(startPt, frame.XAxis, frame.YAxis);
                    // Picks lie in the frame's plane through the centre, not on the Brep.
                    gp.Constrain(basePlane, false);
                    gp.AcceptNothing(true);

                    res = gp.Get();
                }
                finally
                {
                    // Restoring in finally puts snaps back even if Get throws.
                    Rhino.ApplicationSettings.ModelAidSettings.Osnap = hadOsnap;
                }

                if (res != GetResult.Point && res != GetResult.Nothing)
                    return Result.Cancel;

                // Without a previewed angle there is nothing to apply, so Enter before any preview
                // ends here.
                if (!gp.FENSABEX_PLANE_MOVE_VAR_HasLast)
                {
                    FENSABEX_LOG.Info("无预览");
                    return Result.Nothing;
                }

                double angle = gp.FENSABEX_PLANE_MOVE_VAR_LastAngle;
                // This is a 2D rotation about local (0,0), in radians. With angle π/2, C = 0 and S
                // = 1, so (1, 0) becomes (0, 1) and (0, 1) becomes (-1, 0).
                double C = Math.Cos(angle);
                double S = Math.Sin(angle);

                List<double[]> rotLocalCurvePoints = new List<double[]>(aLocalCurvePoints.Count);
                foreach (var local in aLocalCurvePoints)
                {
                    rotLocalCurvePoints.Add(new double[]
                    {
                        local[0] * C - local[1] * S,
                        local[0] * S + local[1] * C
                    });
                }

                // Projecting at the same origin makes the section turn in place; the preview curve
                // is used only if this returns null.
                Curve finalCurveB = ProjectionLogic.ProjectOnBrep(brepA, startPt, rotLocalCurvePoints, Vector3d.XAxis, tol);

                if (finalCurveB == null)
                    finalCurveB = gp.FENSABEX_PLANE_MOVE_VAR_LastCurve;

                if (finalCurveB == null)
                {
                    FENSABEX_LOG.Info("无有效预览");
                    return Result.Nothing;
                }

                // Attributes are copied while the source object still exists, so the replacement
                // keeps its layer and display settings.
                ObjectAttributes attr = curveObj.Attributes.Duplicate();

                // One undo record covers the delete and the add, so a single undo restores the
                // original.
                uint undo = doc.BeginUndoRecord("FENSABEX_PLANE_MOVE_ROTATE");
                doc.Objects.Delete(curveObj, quiet: true);
                doc.Objects.AddCurve(finalCurveB, attr);
                doc.EndUndoRecord(undo);
                doc.Views.Redraw();

                FENSABEX_LOG.Info("成功");
                return Result.Success;
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged with the command name and end in failure.
                FENSABEX_LOG.Info("FENSABEX_PLANE_MOVE_ROTATE", ex.Message);
                FENSABEX_LOG.Detail("检查脚本选项或重试。");
                return Result.Failure;
            }
        }
    }
}
