/*
 * Copies a closed section curve to a new place on the planar Brep it lies on. The user picks the
 * curve, and the code finds the nearest Brep and builds a plane frame holding the curve's points
 * as local 2D pairs. The user then picks an anchor, and the points are shifted so the anchor
 * becomes local zero. A custom point getter previews placements on the Brep. The chosen placement
 * is projected once more and added as a new curve with the source's attributes, leaving the source
 * untouched.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

using System.Collections.Generic;

using A;
using SurfaceProjection;

namespace VELBEREX
{
    public class FENSABEX_PLANE_MOVE_COPY : Command
    {
        public override string EnglishName => "FENSABEX_PLANE_MOVE_COPY";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The same tolerance feeds the frame build, the preview getter and the final
                // projection, so all three match points the same way.
                double tol = doc.ModelAbsoluteTolerance;

                var goCurve = new GetObject();
                goCurve.SetCommandPrompt("选择一个闭合截面曲线，执行复制");
                goCurve.GeometryFilter = ObjectType.Curve;
                // Only whole curve objects can be picked; sub-objects are not selectable.
                goCurve.SubObjectSelect = false;

                if (goCurve.Get() != GetResult.Object)
                    return Result.Cancel;

                RhinoObject curveObj = goCurve.Object(0).Object();
                Curve curveSource = goCurve.Object(0).Curve();

                // Only a closed curve can bound a planar region, so an open curve ends the command
                // with Nothing rather than Failure.
                if (curveSource == null || !curveSource.IsClosed)
                {
                    FENSABEX_LOG.Info("复制剖面：请选择闭合截面曲线");
                    return Result.Nothing;
                }

                double distance;
                // The search starts from the curve and its object id; a null result means no Brep
                // was found for this section.
                Brep brepA = ProjectionLogic.FindNearestBrep(doc, curveSource, curveObj.Id, out distance);
                if (brepA == null)
                {
                    FENSABEX_LOG.Info("无法从当前截面自动构出 Brep");
                    return Result.Nothing;
                }

                List<double[]> aLocalCurvePoints;
                ProjectionFrame frame;
                // On success each entry of aLocalCurvePoints is an {x, y} pair in the frame, the
                // form the shift and the projection below work on.
                if (!ProjectionLogic.TryBuildFrame(brepA, curveSource, tol, out aLocalCurvePoints, out frame))
                {
                    FENSABEX_LOG.Info("从当前截面自动构出的 Brep 不是与截面匹配的平面区域");
                    return Result.Nothing;
                }

                var moveAnchor = new GetPoint();
                moveAnchor.SetCommandPrompt("选择移动点");

                if (moveAnchor.Get() != GetResult.Point)
                    return Result.Cancel;

                Point3d p = moveAnchor.Point();
                double startLocalX;
                double startLocalY;

                // If the anchor cannot be expressed in the frame, the offset falls back to zero
                // and the points stay unshifted.
                if (!frame.ToLocal(p, out startLocalX, out startLocalY))
                {
                    startLocalX = 0.0;
                    startLocalY = 0.0;
                }

                // Subtracting the anchor makes it local (0,0). A point at (5, 3) with the anchor
                // at (2, 1) becomes (3, 2), so the shape keeps its position relative to the
                // anchor.
                List<double[]> aMoveLocalCurvePoints = new List<double[]>();
                foreach (double[] local in aLocalCurvePoints)
                {
                    aMoveLocalCurvePoints.Add(new double[]
                    {
                        local[0] - startLocalX,
                        local[1] - startLocalY
                    });
                }

                // The getter gets the shifted points, so its live preview uses the same
                // anchor-relative shape as the final projection.
                var gp = new FENSABEX_PLANE_MOVE_GetPoint(
                    brepA,
                    aMoveLocalCurvePoints,
                    Vector3d.XAxis,
                    tol
                );

                gp.SetCommandPrompt("选择复制后的放置位置，确定。");
                // Picks are held on brepA, and off-object picks are not allowed.
                gp.Constrain(brepA, -1, -1, false);
                // Enter is accepted so the last previewed placement can be confirmed without
                // another click.
                gp.AcceptNothing(true);

                GetResult res = gp.Get();

                // Only a point or Enter go on; Escape and any other result cancel.
                if (res != GetResult.Point && res != GetResult.Nothing)
                    return Result.Cancel;

                Point3d ptTarget;
                // The getter's last preview point wins over the click result, so Enter confirms
                // what was last shown. With no preview, Enter leaves the target Unset.
                if (gp.FENSABEX_PLANE_MOVE_VAR_HasLast)
                    ptTarget = gp.FENSABEX_PLANE_MOVE_VAR_LastPoint;
                else
                    ptTarget = (res == GetResult.Point) ? gp.Point() : Point3d.Unset;

                // An Unset target fails IsValid, which ends the command when nothing was
                // previewed.
                if (!ptTarget.IsValid)
                {
                    FENSABEX_LOG.Info("无預览");
                    return Result.Nothing;
                }

                // The final curve is projected afresh from the target, and the preview curve is
                // used only when this returns null.
                Curve finalCurveB = ProjectionLogic.ProjectOnBrep(
                    brepA,
                    ptTarget,
                    aMoveLocalCurvePoints,
                    Vector3d.XAxis,
                    tol
                );

                if (finalCurveB == null)
                    finalCurveB = gp.FENSABEX_PLANE_MOVE_VAR_LastCurve;

                if (finalCurveB == null)
                {
                    FENSABEX_LOG.Info("无有效预览");
                    return Result.Nothing;
                }

                // The copy gets a duplicate of the source's attributes, so its layer and display
                // settings match.
                ObjectAttributes attr = curveObj.Attributes.Duplicate();

                // The undo record lets one undo remove the copy.
                uint undo = doc.BeginUndoRecord("FENSABEX_PLANE_MOVE_COPY");
                doc.Objects.AddCurve(finalCurveB, attr);
                doc.EndUndoRecord(undo);
                doc.Views.Redraw();

                FENSABEX_LOG.Info("已复制截面");
                return Result.Success;
            }
            catch (System.Exception ex)
            {
                // An exception from any step is logged under the command name and turned into a
                // failure result.
                FENSABEX_LOG.Info("FENSABEX_PLANE_MOVE_COPY", ex.Message);
                FENSABEX_LOG.Detail("检查脚本选项或重试。");
                return Result.Failure;
            }
        }
    }
}
