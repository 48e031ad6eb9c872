/*
 * A script-runner command that fails when there is no active document. Otherwise it shows
 * FENSABEX_EM_MainDialog modally over Rhino's main window and acts on the returned
 * FENSABEX_EM_MainResult. OpenChild runs the named child command as a script. A null result,
 * Cancel or any other action returns Cancel. Exceptions are written to the command line and return
 * Failure.
 */
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX;

/// <summary>
/// FENSABEX_MODIFY — モーダル概観ダイアログを開き、選択された子コマンドを実行する。
/// </summary>
[CommandStyle(Style.ScriptRunner)]
public class FENSABEX_MODIFY : Command
{
    public override string EnglishName => ql.sc.Jf();

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        try
        {
            // Checks RhinoDoc.ActiveDoc, not the doc parameter passed in.
            if (RhinoDoc.ActiveDoc == null)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bu());
                RhinoApp.WriteLine(ql.sc.JG());
                return Result.Failure;
            }

            // The using block disposes the dialog on every return path, including the switch
            // returns.
            using (var dlg = new FENSABEX_EM_MainDialog())
            {
                var result = dlg.ShowModal(RhinoEtoApp.MainWindow);
                // A null result means the dialog closed without producing a choice.
                if (result == null) return Result.Cancel;

                switch (result.Action)
                {
                    case FENSABEX_EM_MainAction.OpenChild:
                        // The child name is appended to the ql.sc.v() prefix and run with echo.
                        // Success is returned without looking at RunScript's own return value.
                        RhinoApp.RunScript(ql.sc.v() + result.ChildCommand, echo: true);
                        return Result.Success;

                    case FENSABEX_EM_MainAction.Cancel:
                    default:
                        return Result.Cancel;
                }
            }
        }
        catch (System.Exception ex)
        {
            RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.bv() + ex.Message);
            RhinoApp.WriteLine(ql.sc.Jg());
            return Result.Failure;
        }
    }
}
