/*
 * Shows a modal dialog and turns its choice into one of four script commands, each run by its
 * English name with echo on. The dialog is disposed before the script runs. Any other choice
 * cancels, and exceptions are logged and end in failure.
 */
using Rhino;
using Rhino.Commands;
using Rhino.UI;

using A;

namespace VELBEREX
{
    /// <summary>
    /// The script-runner style is what lets this command start another command through
    /// RhinoApp.RunScript.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_PLANE_MOVE : Command
    {
        public override string EnglishName => "FENSABEX_PLANE_MOVE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                F sel;
                using (var dlg = new FENSABEX_PLANE_MOVE_Dialog())
                    sel = dlg.ShowModal(RhinoEtoApp.MainWindow);

                // Success is returned as soon as the matching script call is made.
                switch (sel)
                {
                    case A.F.a:
                        RhinoApp.RunScript("_FENSABEX_PLANE_MOVE_PASTE", true);
                        return Result.Success;
                    case A.F.B:
                        RhinoApp.RunScript("_FENSABEX_PLANE_MOVE_MOVE", true);
                        return Result.Success;
                    case A.F.b:
                        RhinoApp.RunScript("_FENSABEX_PLANE_MOVE_COPY", true);
                        return Result.Success;
                    case A.F.C:
                        RhinoApp.RunScript("_FENSABEX_PLANE_MOVE_ROTATE", true);
                        return Result.Success;
                    default:
                        return Result.Cancel;
                }
            }
            catch (System.Exception ex)
            {
                FENSABEX_LOG.Info("FENSABEX_PLANE_MOVE", ex.Message);
                FENSABEX_LOG.Detail("建议在 UI 模式下运行，或检查脚本内参数。");
                return Result.Failure;
            }
        }
    }
}
