/*
 * Limits which layers are visible to those holding chosen objects. If objects are already
 * selected, each object's layer is first passed to SetOnlyThisLayer. That method hides every layer
 * except that layer and its parents, and makes it current. A second pass through
 * ShowLayerWithParents then turns each selected layer and its parents back on, and the selection
 * is cleared. With nothing selected, the user picks one object and only SetOnlyThisLayer runs.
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
    public class FENSABEX_OLA : Command
    {
     
        public override string EnglishName {
            get { return sc.Nb(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    OlaLog.Error(sc.Nb(), sc.r());
                    return Result.Failure;
                }

                // Lights and grips are left out, and only a non-empty list takes the multi-object
                // path.
                var selected = doc.Objects.GetSelectedObjects(false, false).ToList();
                if (selected.Count > 0)
                {
                    foreach (RhinoObject ro in selected)
                    {
                        if (ro == null || ro.Attributes == null)
                            continue;
                        // Each call hides the layer of the object before it, so after this loop
                        // only the last object's layer and its parents are visible, and that layer
                        // is current. Example: objects on A::B and on C leave C shown while A and
                        // A::B are hidden.
                        SetOnlyThisLayer(ro.Attributes.LayerIndex, doc);
                    }
                    // This pass restores what the first loop hid: in the example, A::B and A come
                    // back on, so A, A::B and C all end up visible.
                    foreach (RhinoObject ro in selected)
                    {
                        if (ro != null && ro.Attributes != null)
                            ShowLayerWithParents(ro.Attributes.LayerIndex, doc);
                    }
                    doc.Objects.UnselectAll(true);
                    doc.Views.Redraw();
                    OlaLog.Info(sc.oJ() + selected.Count.ToString() + sc.NW());
                    return Result.Success;
                }

                var go = new GetObject();
                go.SetCommandPrompt(sc.oj());
                go.DisablePreSelect();
                go.AcceptNothing(true);
                GetResult res = go.Get();

                // Pressing Enter without picking gives GetResult.Nothing, which also returns
                // Cancel here.
                if (res != GetResult.Object)
                    return Result.Cancel;
                if (go.ObjectCount == 0)
                    return Result.Nothing;

                RhinoObject pick = go.Object(0)?.Object();
                if (pick == null || pick.Attributes == null)
                {
                    OlaLog.Warn(sc.oK());
                    return Result.Nothing;
                }

                SetOnlyThisLayer(pick.Attributes.LayerIndex, doc);
                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                OlaLog.Error(sc.Nb(), ex.Message);
                OlaLog.Hint(sc.Nx());
                return Result.Failure;
            }
        }

        private static void SetOnlyThisLayer(int layerIndex, RhinoDoc doc)
        {
            try
            {
                if (doc == null) return;
                if (layerIndex < 0 || layerIndex >= doc.Layers.Count)
                {
                    OlaLog.Error(sc.ok(), sc.Ny() + layerIndex.ToString());
                    return;
                }

                Layer target = doc.Layers[layerIndex];
                // The target becomes current before the hiding loop, but this method only hides
                // layers and never switches the target on.
                doc.Layers.SetCurrentLayerIndex(layerIndex, quiet: true);

                foreach (Layer lyr in doc.Layers)
                {
                    if (lyr == null || lyr.IsDeleted) continue;
                    // A layer is kept when it is the target or when the target is its child, so
                    // parents keep their state while siblings and the target's own sublayers are
                    // hidden.
                    if (lyr.Index != layerIndex && !target.IsChildOf(lyr))
                        lyr.IsVisible = false;
                }

                OlaLog.Debug(sc.oL() + target.FullPath);
            }
            catch (Exception ex)
            {
                OlaLog.Error(sc.ok(), ex.Message);
            }
        }

        private static void ShowLayerWithParents(int layerIndex, RhinoDoc doc)
        {
            // Unlike SetOnlyThisLayer, this method ignores an out-of-range index without logging
            // it.
            if (layerIndex < 0 || layerIndex >= doc.Layers.Count) return;
            Layer target = doc.Layers[layerIndex];
            target.IsVisible = true;
            foreach (Layer lyr in doc.Layers)
            {
                if (lyr != null && !lyr.IsDeleted && target.IsChildOf(lyr))
                    lyr.IsVisible = true;
            }
        }
    }
}
