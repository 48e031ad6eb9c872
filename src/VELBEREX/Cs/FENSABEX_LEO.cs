/*
 * Inverts the visibility of every non-deleted layer except the current one, which is always forced
 * visible, and then redraws the views. Running it twice puts the other layers back as they were,
 * provided the current layer has not changed in between. A null document or any exception is
 * logged and returns Failure.
 */
using System;
using Rhino;
using Rhino.Commands;

namespace VELBEREX
{
    /// <summary>
    /// Toggle visibility of all layers except the current one.
    /// 현재 레이어 외 전체 레이어 표시 반전.
    /// </summary>
    public class FENSABEX_LEO : Command
    {
        public override string EnglishName => ql.sc.NE();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    FENSABEX_LEO_Messages.ErrorLog(ql.sc.NE(), ql.sc.r());
                    return Result.Failure;
                }

                int currentIndex = doc.Layers.CurrentLayerIndex;

                foreach (var layer in doc.Layers)
                {
                    if (layer == null || layer.IsDeleted)
                    {
                        continue;
                    }
                    // Layers are matched by index against the current layer index read once before
                    // the loop.
                    if (layer.Index == currentIndex)
                    {
                        // The current layer is made visible even if it was hidden, so it is never
                        // toggled off.
                        layer.IsVisible = true;
                    }
                    else
                    {
                        layer.IsVisible = !layer.IsVisible;
                    }
                }

                doc.Views.Redraw();
                // SilentLog discards its message, so a successful run prints nothing.
                FENSABEX_LEO_Messages.SilentLog(ql.sc.Nu());
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LEO_Messages.ErrorLog(ql.sc.NE(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
