/*
 * Makes every non-deleted layer in the document visible, redraws the views and logs the outcome. A
 * null document or any exception is logged and returns Result.Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using VELBEREX.Logging;
using ql;

namespace VELBEREX
{
    public class FENSABEX_ON : Command
    {
       
        public override string EnglishName { 
            get { return sc.NF(); } 
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    OnLog.Error(sc.NF(), sc.r());
                    return Result.Failure;
                }

                // Deleted layers stay in the layer table, so they are skipped rather than switched
                // on.
                foreach (Layer layer in doc.Layers)
                {
                    if (layer == null || layer.IsDeleted) continue;
                    layer.IsVisible = true;
                }

                doc.Views.Redraw();
                OnLog.Info(sc.om());
                return Result.Success;
            }
            catch (Exception ex)
            {
                OnLog.Error(sc.NF(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
