/*
 * Rhino command that shows the modal dialog on Rhino's main window and reports Success once the
 * dialog closes. If building or showing the dialog throws, the message and a hint go to
 * FENSABEX_INVISIBLE_Config, the document is passed to its MarkError, and the command returns
 * Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_INVISIBLE_Cmd : Command
    {
        public override string EnglishName
        {
            get { return ql.sc.Ie(); }
        }

        protected override Rhino.Commands.Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                using (var dialog = new FENSABEX_INVISIBLE_Dialog(doc))
                {
                    dialog.ShowModal(RhinoEtoApp.MainWindow);
                }
                // Success is returned whichever way the dialog was closed, because its bool result
                // is not read here.
                return Rhino.Commands.Result.Success;
            }
            catch (Exception exception)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.Ie(), exception.Message);
                FENSABEX_INVISIBLE_Config.Hint(ql.sc.Hv());
                FENSABEX_INVISIBLE_Config.MarkError(doc, exception);
                return Rhino.Commands.Result.Failure;
            }
        }
    }
}
