using System;
using System.Linq;
using Rhino;
using Rhino.Commands;

namespace VELBEREX
{
    /// <summary>
    /// 合并层：于对话框选择目标层与待并入层后执行合并。
    /// </summary>
    public class FENSABEX_MergeLayer : Command
    {
        public override string EnglishName => ql.sc.NL();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var dlg = new FENSABEX_MergeLayerDialog(doc, doc.Layers.Where(l => !l.IsDeleted).Select(l => l.Index).ToList());
                if (!dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow))
                    return Result.Cancel;

                FENSABEX_MergeLayerExecutor.Execute(doc, dlg.TargetLayerIndex, dlg.DoomedLayerIndices);
                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_MergeLog.Error(ql.sc.NL(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
