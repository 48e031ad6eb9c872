/*
 * Turns picked curves into closed outlines of a set width. The command loads the saved settings,
 * shows the dialog, and saves accepted values. It then offsets each picked curve by half the width
 * through FENSABEX_OffsetSingle, all inside one undo record. Each curve is either replaced by its
 * new outline or left as it was and counted as skipped, and HasSelfIntersection rejects results
 * that cross themselves.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX OFFSET: Offsets planar curves to both sides by half the width set in the offset dialog.
    /// Closed curves keep both offsets as separate closed curves.
    /// Open curves get both offsets joined with end lines into one closed outline.
    /// </summary>
    public class FENSABEX_OFFSET : Command
    {
        public override string EnglishName => "FENSABEX_Offset";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var activeDoc = RhinoDoc.ActiveDoc;
                // Work is done on RhinoDoc.ActiveDoc, and with no active document the command
                // fails before showing any UI.
                if (activeDoc == null)
                {
                    RhinoApp.WriteLine("没有活动文档。请先打开一个 Rhino 模型。");
                    return Result.Failure;
                }

                double tol = activeDoc.ModelAbsoluteTolerance;

                // Settings are read from the document before the dialog and written back only when
                // it is accepted, so a cancel keeps the previous values.
                var cfg = FENSABEX_OFFSET_CfgIO.Load(activeDoc);
                var dlgResult = new FENSABEX_OFFSET_Dialog(cfg).ShowModal(RhinoEtoApp.MainWindow);
                if (dlgResult == null || !dlgResult.Accepted)
                    return Result.Cancel;

                FENSABEX_OFFSET_CfgIO.Save(activeDoc, dlgResult);
                // Half the width goes to each side: a width of 10 gives offsets at +5 and -5, for
                // a total outline width of 10.
                double offsetDist = dlgResult.Width * 0.5;

                var getCurves = new GetObject();
                getCurves.SetCommandPrompt("点击截面以执行 FENSABEX 偏移");
                getCurves.GeometryFilter = ObjectType.Curve;
                // With group selection, picking one member of a group picks the whole group.
                getCurves.GroupSelect = true;
                getCurves.SubObjectSelect = false;
                // At least one curve must be picked, with no upper limit.
                getCurves.GetMultiple(1, 0);

                // A cancel or failure from the pick is returned unchanged.
                if (getCurves.CommandResult() != Result.Success)
                    return getCurves.CommandResult();

                // One undo record covers every curve, so a single undo reverts the whole batch;
                // finally closes it even if the loop throws.
                uint undoRecord = activeDoc.BeginUndoRecord("FENSABEX_Offset");
                int curveCreated = 0;
                int skippedCount = 0;

                try
                {
                    foreach (var objRef in getCurves.Objects())
                    {
                        // Each curve succeeds or fails on its own, and a failure neither stops the
                        // loop nor touches the other curves.
                        if (FENSABEX_OffsetSingle(activeDoc, objRef, offsetDist, tol))
                            curveCreated++;
                        else
                            skippedCount++;
                    }
                }
                finally
                {
                    activeDoc.EndUndoRecord(undoRecord);
                }

                if (skippedCount > 0)
                {
                    RhinoApp.WriteLine("有 " + skippedCount + " 条曲线跳过：偏移失败或选点不在有效一侧。");
                    RhinoApp.WriteLine("开放曲线请选择与偏移方向一致的一侧。");
                }

                // The view is redrawn only when something changed, yet the command still reports
                // success when every curve was skipped.
                if (curveCreated > 0)
                    activeDoc.Views.Redraw();

                return Result.Success;
            }
            catch (System.Exception ex)
            {
                // Errors outside the per-curve work, such as in the dialog or the settings, land
                // here and end in failure.
                RhinoApp.WriteLine(EnglishName + " 启动失败：" + ex.Message);
                RhinoApp.WriteLine("UI 模式下请不要使用 boolean 返回或 context.Document，RunMode 参数是 RhinoDoc。");
                return Result.Failure;
            }
        }

        /// <summary>
        /// 偏移单条曲线。闭合曲线直接双边偏移；开放曲线先补线形成封闭区域。
        /// </summary>
        private static bool FENSABEX_OffsetSingle(RhinoDoc doc, ObjRef objRef, double dist, double tol)
        {
            try
            {
                Curve curve = objRef.Curve();
                // Returning false counts the curve as skipped and leaves it in the document.
                if (curve == null || !curve.IsValid)
                    return false;

                Plane plane;
                // A non-planar curve falls back to a plane through its start point with the active
                // construction plane's normal, so the offset still has a plane to work in.
                if (!curve.TryGetPlane(out plane, tol))
                {
                    Plane active = doc.Views.ActiveView.ActiveViewport.ConstructionPlane();
                    plane = new Plane(curve.PointAtStart, active.Normal);
                }

                // Both signs of dist are offset in the same plane with sharp corners, giving one
                // result on each side of the curve.
                Curve[] outPos = curve.Offset(plane, dist, tol, CurveOffsetCornerStyle.Sharp);
                Curve[] outNeg = curve.Offset(plane, -dist, tol, CurveOffsetCornerStyle.Sharp);

                if (outPos == null || outNeg == null || outPos.Length == 0 || outNeg.Length == 0)
                    return false;

                // Offsets can come back in pieces, so each side must join into exactly one curve
                // or the input is skipped.
                Curve[] joinedPos = Curve.JoinCurves(outPos, tol);
                Curve[] joinedNeg = Curve.JoinCurves(outNeg, tol);

                if (joinedPos.Length != 1 || joinedNeg.Length != 1)
                    return false;

                Curve offsetPos = joinedPos[0];
                Curve offsetNeg = joinedNeg[0];

                // Attributes are taken before the original is deleted, so the new curves keep its
                // layer and display settings.
                ObjectAttributes attributes = objRef.Object().Attributes.Duplicate();

                if (curve.IsClosed)
                {
                    // For a closed input, any loop that will not close or that crosses itself
                    // rejects the whole curve, and nothing is added.
                    if (!offsetPos.IsClosed) offsetPos.MakeClosed(tol);
                    if (!offsetNeg.IsClosed) offsetNeg.MakeClosed(tol);

                    if (!offsetPos.IsClosed || !offsetNeg.IsClosed)
                        return false;

                    if (HasSelfIntersection(offsetPos, tol) || HasSelfIntersection(offsetNeg, tol))
                        return false;

                    doc.Objects.AddCurve(offsetPos, attributes);
                    doc.Objects.AddCurve(offsetNeg, attributes);
                    // The original is deleted only after both offsets have been added.
                    doc.Objects.Delete(objRef, true);
                    return true;
                }

                // For an open input, straight lines link start to start and end to end, bridging
                // the two offsets.
                LineCurve startLink = new LineCurve(offsetPos.PointAtStart, offsetNeg.PointAtStart);
                LineCurve endLink = new LineCurve(offsetPos.PointAtEnd, offsetNeg.PointAtEnd);

                // JoinCurves may reverse pieces to chain them, so offsetPos, the end link,
                // offsetNeg run backwards and the start link form one loop when their ends meet
                // within tol.
                Curve[] closedCurves = Curve.JoinCurves(new Curve[] { offsetPos, endLink, offsetNeg, startLink }, tol);
                if (closedCurves.Length != 1)
                    return false;

                Curve closedCurve = closedCurves[0];
                // MakeClosed is tried only when the joined curve is still open, and the next check
                // catches a curve it could not close.
                if (!closedCurve.IsClosed && !closedCurve.MakeClosed(tol))
                    return false;

                if (!closedCurve.IsClosed)
                    return false;

                // A self-crossing outline, such as one from a width too large for a tight bend, is
                // rejected before anything is added.
                if (HasSelfIntersection(closedCurve, tol))
                    return false;

                doc.Objects.AddCurve(closedCurve, attributes);
                doc.Objects.Delete(objRef, true);

                return true;
            }
            catch (System.Exception ex)
            {
                // An exception is printed and treated as a skip, so one bad curve does not abort
                // the batch.
                RhinoApp.WriteLine("单条曲线偏移异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Any intersection event, whether a point or an overlap, counts as a self-intersection,
        /// and a null result counts as none.
        /// </summary>
        private static bool HasSelfIntersection(Curve crv, double tol)
        {
            CurveIntersections overlaps = Intersection.CurveSelf(crv, tol);
            return overlaps != null && overlaps.Count > 0;
        }
    }
}
