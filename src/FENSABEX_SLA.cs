/*
 * Makes the layer of a chosen object the document's current layer. Objects already selected are
 * used if there are any; otherwise the user picks one object. RunCommand handles the selection and
 * the view refresh, and passes each layer index to SetCurrentOnlyLayer, which checks the index and
 * switches the current layer. Errors are written through SlaLog rather than thrown, and RunCommand
 * turns any exception into Result.Failure.
 */
using System;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using VELBEREX.Logging;
using ql;

namespace VELBEREX
{
    public class FENSABEX_SLA : Command
    {
     
        public override string EnglishName { 
            get { return sc.NA(); } 
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    SlaLog.Error(sc.NA(), sc.r());
                    return Result.Failure;
                }

                // Lights and grips are left out. With several objects selected, the current layer
                // is set once per object, so the layer of the last object enumerated is the one
                // that stays current.
                var selected = doc.Objects.GetSelectedObjects(false, false).ToList();
                if (selected.Count > 0)
                {
                    foreach (RhinoObject ro in selected)
                    {
                        if (ro == null || ro.Attributes == null)
                            continue;
                        SetCurrentOnlyLayer(ro.Attributes.LayerIndex, doc);
                    }
                    // Clearing the selection stops the same objects from being taken as
                    // preselection on the next run.
                    doc.Objects.UnselectAll(true);
                    doc.Views.Redraw();
                    SlaLog.Info(sc.on() + selected.Count.ToString() + sc.NW());
                    return Result.Success;
                }

                var go = new GetObject();
                go.SetCommandPrompt(sc.oO());
                // Preselection is off here because a non-empty selection was already handled
                // above. Pressing Enter returns GetResult.Nothing, which fails the Object check
                // and ends the command as Cancel.
                go.DisablePreSelect();
                go.AcceptNothing(true);
                GetResult res = go.Get();

                if (res != GetResult.Object)
                    return Result.Cancel;
                if (go.ObjectCount == 0)
                    return Result.Nothing;

                RhinoObject pick = go.Object(0)?.Object();
                if (pick == null || pick.Attributes == null)
                {
                    SlaLog.Warn(sc.oK());
                    return Result.Nothing;
                }

                SetCurrentOnlyLayer(pick.Attributes.LayerIndex, doc);     
                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                SlaLog.Error(sc.NA(), ex.Message);
                SlaLog.Hint(sc.Nx());
                return Result.Failure;
            }
        }

        /// <summary>
        /// Only changes which layer is current; the visibility and locking of other layers are left
        /// as they are. An index outside 0..Count-1 is logged and ignored, and exceptions are
        /// logged instead of rethrown, so the caller still returns Success.
        /// </summary>
        private static void SetCurrentOnlyLayer(int layerIndex, RhinoDoc doc)
        {
            try
            {
                if (doc == null) return;
                if (layerIndex < 0 || layerIndex >= doc.Layers.Count)
                {
                    SlaLog.Error(sc.oo(), sc.Ny() + layerIndex.ToString());
                    return;
                }

                Layer target = doc.Layers[layerIndex];
                // With quiet set to true, Rhino shows no warning box if the layer cannot be made
                // current.
                doc.Layers.SetCurrentLayerIndex(layerIndex, quiet: true);

                SlaLog.Debug(sc.oP() + target.FullPath);
            }
            catch (Exception ex)
            {
                SlaLog.Error(sc.oo(), ex.Message);
            }
        }
    }
}
