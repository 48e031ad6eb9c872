/*
 * Rhino command that replaces a chosen closed planar curve with a curve built on a chosen Brep at
 * a point the user picks. It first reads the frame curve and its plane, then the source Brep. The
 * frame is turned into 2D points local to that plane, and these go to a custom point getter
 * constrained to the Brep. The getter's last recorded point, or else the clicked point, is passed
 * to ProjectionLogic.ProjectOnBrep, falling back to the getter's last curve. The new curve takes
 * the frame's place under one undo record. Any exception is logged and the command returns
 * Failure.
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
    public class FENSABEX_PLANE_MOVE_PASTE : Command
    {
        public override string EnglishName => "FENSABEX_PLANE_MOVE_PASTE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // One tolerance drives the closed and planar checks, the plane fit, the getter and
                // the projection, so all of them agree on precision.
                double tol = doc.ModelAbsoluteTolerance;

                var goFrame = new GetObject();
                goFrame.SetCommandPrompt("选择要被替换的闭合剖面框");
                goFrame.GeometryFilter = ObjectType.Curve;
                goFrame.SubObjectSelect = false;
                if (goFrame.Get() != GetResult.Object)
                    return Result.Cancel;

                RhinoObject frameRhObj = goFrame.Object(0).Object();
                Curve frameCurve = goFrame.Object(0).Curve();

                // Invalid input ends with Nothing rather than Cancel, which keeps a rejected pick
                // apart from a user abort.
                if (frameCurve == null || !frameCurve.IsClosed || !frameCurve.IsPlanar(tol))
                {
                    FENSABEX_LOG.Info("请选择一个闭合平面曲线作为替换边界");
                    return Result.Nothing;
                }

                Plane plane;
                // This plane's XAxis is later passed with the local points, so both must come from
                // the same plane.
                if (!frameCurve.TryGetPlane(out plane, tol))
                {
                    FENSABEX_LOG.Info("无法获取曲线所在平面");
                    return Result.Nothing;
                }

                var goSource = new GetObject();
                goSource.SetCommandPrompt("选择一个截面 Brep 作为复制源");
                goSource.GeometryFilter = ObjectType.Surface | ObjectType.Brep | ObjectType.Extrusion;
                goSource.SubObjectSelect = false;
                // Keeps the frame curve picked above selected while the source is being picked.
                goSource.DeselectAllBeforePostSelect = false;
                if (goSource.Get() != GetResult.Object)
                    return Result.Cancel;

                Brep brepA = goSource.Object(0).Brep();
                if (brepA == null)
                {
                    FENSABEX_LOG.Info("所选对象不是有效 Brep");
                    return Result.Nothing;
                }

                List<double[]> aLocalCurvePoints = ProjectionLogic.ToPlaneLocal2D(frameCurve, plane, 8);

                // Object snap is saved and switched off for the drag, and the finally block below
                // restores it even if Get throws.
                bool hadOsnap = Rhino.ApplicationSettings.ModelAidSettings.Osnap;
                Rhino.ApplicationSettings.ModelAidSettings.Osnap = false;

                GetResult res;
                FENSABEX_PLANE_MOVE_GetPoint gp = new FENSABEX_PLANE_MOVE_GetPoint(brepA, aLocalCurvePoints, plane.XAxis, tol);
                try
                {
                    gp.SetCommandPrompt("向前拖动选择剖面。再次点击确定。");
                    gp.Constrain(brepA, -1, -1, false);
                    // Lets Enter finish the pick; a Nothing result is then resolved from the
                    // getter's stored last point below.
                    gp.AcceptNothing(true);
                    res = gp.Get();
                }
                finally
                {
                    Rhino.ApplicationSettings.ModelAidSettings.Osnap = hadOsnap;
                }

                // Escape or any other result ends the command as Cancel.
                if (res != GetResult.Point && res != GetResult.Nothing)
                    return Result.Cancel;

                Point3d ptPastePos;
                // A point stored by the getter takes priority over the returned one. If Enter was
                // pressed with nothing stored, the point is Point3d.Unset, which fails IsValid and
                // stops the command below.
                if (gp.FENSABEX_PLANE_MOVE_VAR_HasLast)
                    ptPastePos = gp.FENSABEX_PLANE_MOVE_VAR_LastPoint;
                else
                    ptPastePos = (res == GetResult.Point) ? gp.Point() : Point3d.Unset;

                if (!ptPastePos.IsValid)
                {
                    FENSABEX_LOG.Info("无预览");
                    return Result.Nothing;
                }

                // The curve is recomputed at the final point; if that yields null, the getter's
                // last curve is used instead.
                Curve finalCurveB = ProjectionLogic.ProjectOnBrep(brepA, ptPastePos, aLocalCurvePoints, plane.XAxis, tol);
                if (finalCurveB == null)
                    finalCurveB = gp.FENSABEX_PLANE_MOVE_VAR_LastCurve;

                if (finalCurveB == null)
                {
                    FENSABEX_LOG.Info("预览不存在");
                    return Result.Nothing;
                }

                // Attributes are copied before the delete so the new curve keeps the frame's
                // attribute settings.
                ObjectAttributes attr = frameRhObj.Attributes.Duplicate();

                // Delete and add share one undo record, so a single undo brings back the original
                // frame.
                uint undo = doc.BeginUndoRecord("FENSABEX_PLANE_MOVE_PASTE");
                doc.Objects.Delete(frameRhObj, quiet: true);
                doc.Objects.AddCurve(finalCurveB, attr);
                doc.EndUndoRecord(undo);
                doc.Views.Redraw();

                FENSABEX_LOG.Info("成功");
                return Result.Success;
            }
            catch (System.Exception ex)
            {
                FENSABEX_LOG.Info("FENSABEX_PLANE_MOVE_PASTE", ex.Message);
                FENSABEX_LOG.Detail("检查脚本选项或重试。");
                return Result.Failure;
            }
        }
    }
}
