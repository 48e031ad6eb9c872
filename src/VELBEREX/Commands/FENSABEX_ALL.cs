/*
 * Rhino command that unlocks every layer in the document that is not deleted, then redraws the
 * views.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.FileIO;

namespace VELBEREX
{
    public class FENSABEX_ALL : Command
    {
        public override string EnglishName => ql.sc.mX();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // A null document is reported under the command's own name and ends as Failure
                // before any layer is touched.
                if (doc == null)
                {
                    FENSABEX_ALL_Log.Error(ql.sc.mX(), ql.sc.r());
                    return Result.Failure;
                }

                foreach (Layer layer in doc.Layers)
                {
                    if (layer != null && !layer.IsDeleted)
                    {
                        layer.IsLocked = false;
                    }
                }

                // Redraws so the viewports show the changed lock state. The Info call after it has
                // an empty body, so success prints nothing.
                doc.Views.Redraw();
                FENSABEX_ALL_Log.Info(ql.sc.mx());
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_ALL_Log.Error(ql.sc.mX(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
