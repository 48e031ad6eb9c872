/*
 * Runs the guide-line command: it makes sure a fixed layer exists, loads saved options and shows
 * the dialog. It then either erases everything on that layer or enters an interactive drawing
 * loop. In draw mode the first two picks fix a unit direction, and every later pick places another
 * line of the configured length, centered on the picked point and parallel to the first. Options
 * are written back only when drawing is chosen. Both modes wrap their document changes in a single
 * undo record, and drawing forces Ortho on for the picks and restores the previous setting
 * afterwards.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_XLINE — draw construction-line guides. Dialog (color + length, 그리기/지우기).
    /// Drawing loop: base point → direction point → "next point" repeating until ESC.
    /// 지우기 deletes every object on the FENSABEX_XLINE layer regardless of selection.
    /// </summary>
    public class FENSABEX_XLINE : Command
    {
        public override string EnglishName => ObriliaRosettaTx.DisplayXlineXline;

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The active document is used rather than the doc argument; if it is null the
                // command fails before anything is created.
                RhinoDoc d = RhinoDoc.ActiveDoc;
                if (d == null)
                {
                    RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_NoActiveDoc);
                    return Result.Failure;
                }

                // The layer is ensured before the dialog opens, so the dialog's BYLAYER preview
                // finds it instead of falling back to its default color.
                int layerIdx = FENSABEX_XLINE_Helpers.EnsureLayer(d);
                if (layerIdx < 0)
                {
                    RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_CouldntCreateLayer);
                    RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_CheckPermissions);
                    return Result.Failure;
                }

                FENSABEX_XLINE_Options opt = FENSABEX_XLINE_CfgFile.Read(d);
                FENSABEX_XLINE_Dialog dlg = new FENSABEX_XLINE_Dialog(d, opt);
                dlg.ShowModal(RhinoEtoApp.MainWindow);

                // Two checks cover both ways out: the Cancel button sets Outcome, while closing
                // the window without any button leaves UserCancelled at its initial true.
                if (dlg.Outcome == FENSABEX_XLINE_DialogResult.Cancel) return Result.Cancel;
                if (dlg.UserCancelled) return Result.Cancel;

                if (dlg.Outcome == FENSABEX_XLINE_DialogResult.Erase)
                {
                    // 지우기 mode: no options write, no PickBase.
                    return RunErase(d, layerIdx);
                }

                // 그리기 mode: save options, then drawing loop.
                FENSABEX_XLINE_CfgFile.Write(d, dlg.Options);
                return RunDraw(d, dlg.Options, layerIdx);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_SCREEN_Cause + EnglishName + ObriliaRosettaTx.FENSABEX_COLORBURST_Threw + ex.Message);
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_VerifyLayerGroup);
                return Result.Failure;
            }
        }

        private static Result RunErase(RhinoDoc d, int layerIdx)
        {
            // Zero means no record was opened; the finally block ends the record only when one was
            // started.
            uint undoSerial = 0u;
            try
            {
                undoSerial = d.BeginUndoRecord(ObriliaRosettaTx.FENSABEX_WINDOW_ErasePreset);
                // All deletions share one undo record, so a single undo restores every erased
                // line.
                int n = FENSABEX_XLINE_Helpers.DeleteAllOnLayer(d, layerIdx);
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_COMBO_Erased + n.ToString() + ObriliaRosettaTx.FENSABEX_XLINE_Obj_XlineObjectsOnFensabexXline);
                d.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_MARKERS_Erase + ex.Message);
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_CheckCadLayerOsnap);
                return Result.Failure;
            }
            finally
            {
                if (undoSerial != 0u)
                {
                    try { d.EndUndoRecord(undoSerial); }
                    catch (Exception exUndo) { RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_COLORS_UndoRecord + exUndo.Message); }
                }
            }
        }

        private static Result RunDraw(RhinoDoc d, FENSABEX_XLINE_Options opt, int layerIdx)
        {
            // The user's Ortho setting is saved before it is forced on, and finally restores it
            // whether drawing succeeds, is cancelled or throws.
            bool orthoBackup = Rhino.ApplicationSettings.ModelAidSettings.Ortho;
            uint undoSerial = 0u;
            try
            {
                undoSerial = d.BeginUndoRecord(ObriliaRosettaTx.FENSABEX_GRID_IdOnly_5);
                Rhino.ApplicationSettings.ModelAidSettings.Ortho = true;

                Point3d p0;
                if (!FENSABEX_XLINE_Helpers.PickBase(out p0)) return Result.Cancel;

                Point3d p1;
                if (!FENSABEX_XLINE_Helpers.PickDirection(p0, out p1)) return Result.Cancel;

                Vector3d dir = p1 - p0;
                // Unitize fails on a zero vector, which happens when the direction point equals
                // the base point.
                if (!dir.Unitize())
                {
                    RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_PickPointsSame);
                    RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_TryAgainDiffer);
                    return Result.Failure;
                }

                // The line is centered on the pick: with Length 1000 it runs 500 units each way
                // along dir.
                FENSABEX_XLINE_Helpers.AddXline(d, p0, dir, layerIdx, opt.Length, opt.Color);

                int drawn = 1;
                d.Views.Redraw();

                // Every later line reuses dir from the first two picks, so all lines are parallel;
                // Esc or any non-point input ends the loop and reports the count, which includes
                // the first line.
                while (true)
                {
                    Point3d pN;
                    if (!FENSABEX_XLINE_Helpers.PickNext(out pN))
                    {
                        RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_COMBO_Drawn + drawn.ToString() + ObriliaRosettaTx.FENSABEX_XLINE_Obj_XlineObjectsOnFensabexXline);
                        break;
                    }
                    FENSABEX_XLINE_Helpers.AddXline(d, pN, dir, layerIdx, opt.Length, opt.Color);
                    drawn++;
                    d.Views.Redraw();
                }

                d.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_ANGLE_Err_Draw + ex.Message);
                RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_VerifyLayerCad);
                return Result.Failure;
            }
            finally
            {
                if (undoSerial != 0u)
                {
                    try { d.EndUndoRecord(undoSerial); }
                    catch (Exception exUndo) { RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_COLORS_UndoRecord + exUndo.Message); }
                }
                try { Rhino.ApplicationSettings.ModelAidSettings.Ortho = orthoBackup; }
                catch (Exception exOrtho) { RhinoApp.WriteLine(ObriliaRosettaTx.FENSABEX_XLINE_Err_OrthoRestoreFailed + exOrtho.Message); }
            }
        }
    }
}
