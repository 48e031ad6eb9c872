/*
 * Locks the layers of objects the user chooses. When objects are already selected, their layers
 * are locked in one pass, the selection is cleared and the command ends. Otherwise it loops,
 * prompting for one object at a time and locking its layer, until the user presses Enter or the
 * pick ends in any other non-object result. LockLayerByObject checks that the layer index is in
 * range and leaves the current layer unlocked, logging instead.
 */
using System;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// Lock the layer of a clicked object. Pick-loop; Esc to finish.
    /// 객체 클릭으로 해당 레이어 자물쇠. Esc로 종료.
    /// </summary>
    public class FENSABEX_LLA : Command
    {
        public override string EnglishName => ql.sc.Ng();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    FENSABEX_LLA_Messages.ErrorLog(ql.sc.Ng(), ql.sc.r());
                    return Result.Failure;
                }

                // The two false arguments leave lights and grips out of the preselection.
                var preselected = doc.Objects.GetSelectedObjects(false, false).ToList();
                if (preselected.Count > 0)
                {
                    foreach (var pre in preselected)
                    {
                        if (pre?.Attributes == null)
                        {
                            continue;
                        }
                        // Several objects on the same layer lock it repeatedly, which has no
                        // further effect once the layer is locked.
                        LockLayerByObject(pre.Attributes.LayerIndex, doc);
                    }

                    // The selection is cleared after locking so the picked objects are not left
                    // highlighted.
                    doc.Objects.UnselectAll(true);
                    doc.Views.Redraw();
                    // The count includes objects skipped for null attributes, and SilentLog
                    // discards the message anyway.
                    FENSABEX_LLA_Messages.SilentLog(ql.sc.Nv() + preselected.Count.ToString() + ql.sc.NW());
                    return Result.Success;
                }

                while (true)
                {
                    var go = new GetObject();
                    go.SetCommandPrompt(ql.sc.Nw());
                    // Preselection is disabled so each pass waits for a fresh click instead of
                    // taking what is already selected.
                    go.DisablePreSelect();
                    // Pressing Enter with nothing picked returns Nothing, which ends the loop
                    // below.
                    go.AcceptNothing(true);

                    GetResult res = go.Get();

                    if (res == GetResult.Nothing)
                    {
                        break;
                    }
                    // Esc, a cancel or any other result also ends the loop, and the command still
                    // returns Success.
                    if (res != GetResult.Object || go.ObjectCount == 0)
                    {
                        break;
                    }

                    var picked = go.Object(0)?.Object();
                    if (picked?.Attributes == null)
                    {
                        FENSABEX_LLA_Messages.WarnLog(ql.sc.NX());
                        // An object with no attributes only warns; the loop keeps prompting.
                        continue;
                    }

                    LockLayerByObject(picked.Attributes.LayerIndex, doc);
                    // Redrawing after every pick shows each lock as it happens.
                    doc.Views.Redraw();
                }

                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LLA_Messages.ErrorLog(ql.sc.Ng(), ex.Message);
                FENSABEX_LLA_Messages.HintLog(ql.sc.Nx());
                return Result.Failure;
            }
        }

        private static void LockLayerByObject(int layerIndex, RhinoDoc doc)
        {
            try
            {
                if (doc == null)
                {
                    return;
                }
                // An index outside the layer table, including -1, is logged and nothing is locked.
                if (layerIndex < 0 || layerIndex >= doc.Layers.Count)
                {
                    FENSABEX_LLA_Messages.ErrorLog(ql.sc.NY(), ql.sc.Ny() + layerIndex.ToString());
                    return;
                }
                var target = doc.Layers[layerIndex];
                int currentIndex = doc.Layers.CurrentLayerIndex;
                // The current layer is left unlocked and an info message is written instead.
                if (layerIndex == currentIndex)
                {
                    FENSABEX_LLA_Messages.InfoLog(ql.sc.NZ());
                    return;
                }
                target.IsLocked = true;
                FENSABEX_LLA_Messages.DebugLog(ql.sc.Nz() + target.FullPath);
            }
            catch (Exception ex)
            {
                FENSABEX_LLA_Messages.ErrorLog(ql.sc.NY(), ex.Message);
            }
        }
    }
}
