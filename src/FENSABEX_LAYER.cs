/*
 * Runs the main layer dialog modally over the Rhino window and acts on its result. When the dialog
 * returns OpenChild with a non-empty child name, that name is run as a Rhino script after a prefix
 * from ql.sc.v(), and the command reports Success. Every other outcome is Cancel, and any
 * exception is logged and reported as Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_LAYER : Command
    {
        public override string EnglishName => ql.sc.Mu();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var dlg = new FENSABEX_LAYER_MainDialog();
                var result = dlg.ShowModal(RhinoEtoApp.MainWindow);

                // A null result means the dialog closed without choosing an action.
                if (result == null)
                {
                    return Result.Cancel;
                }

                switch (result.Action)
                {
                    case FENSABEX_LAYER_MainAction.OpenChild:
                        string fullName = result.SelectedChildFullName;
                        if (!string.IsNullOrEmpty(fullName))
                        {
                            RhinoApp.RunScript(ql.sc.v() + fullName, true);
                            return Result.Success;
                        }
                        return Result.Cancel;

                    case FENSABEX_LAYER_MainAction.Cancel:
                    default:
                        return Result.Cancel;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.NU(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
