/*
 * Opens the main menu dialog and, when a category button was chosen, runs that category's command
 * by name through the Rhino command line. Every other outcome, including an empty name, ends as
 * Cancel.
 */
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// ScriptRunner allows this command to call RhinoApp.RunScript while it is itself running.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class JKKFREE : Command
    {
        public override string EnglishName => "JKKFREE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var main = new FENSABEX_FREE_MainDialog();
                var mainResult = main.ShowModal(RhinoEtoApp.MainWindow);
                if (mainResult == null) return Result.Cancel;

                switch (mainResult.Action)
                {
                    case FENSABEX_FREE_MainAction.OpenCategory:
                        var fullName = mainResult.SelectedCategoryFullName;
                        if (string.IsNullOrEmpty(fullName)) return Result.Cancel;
                        // The leading "!" cancels any active command before the category command
                        // starts, and true echoes the script to the command line.
                        RhinoApp.RunScript("!" + fullName, true);
                        return Result.Success;

                    default:
                        return Result.Cancel;
                }
            }
            catch (System.Exception ex)
            {
                FENSABEX_FREE_Config.Error("Main Dialog 실행 오류", ex.Message);
                return Result.Failure;
            }
        }
    }
}
