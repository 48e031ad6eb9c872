/*
 * Runs a Rhino command that makes sure the blocks folder exists, then shows a modal dialog bound
 * to the document. If the dialog closes with a true result and a block name, the dialog's chosen
 * source file and block name go to the inserter. A failure to create the folder, or any exception,
 * ends with Failure and a message; otherwise the command returns Cancel.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.UI;
using System;

namespace VELBEREX
{
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_BLOCK_WAREHOUSE : Command
    {
        public override string EnglishName => "FENSABEX_BLOCK_WAREHOUSE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // Falls back to the application's active document when Rhino passes none.
                var activeDoc = doc ?? RhinoDoc.ActiveDoc;
                if (activeDoc == null)
                {
                    FENSABEX_BLOCK_WAREHOUSE_Msg.Error("No active Rhino document.");
                    return Result.Failure;
                }

                // Ensure folders exist (silent)
                try { System.IO.Directory.CreateDirectory(FENSABEX_BLOCK_WAREHOUSE_Config.BlocksFolder); }
                catch (Exception ex) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Cannot create block folder: " + ex.Message); return Result.Failure; }

                var dlg = new FENSABEX_BLOCK_WAREHOUSE_MainDialog(activeDoc);
                var dlgResult = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
                // Both a true dialog result and a non-empty block name are needed, so a confirmed
                // dialog with no selection still counts as Cancel.
                if (dlgResult && !string.IsNullOrEmpty(dlg.BlockToInsert))
                {
                    FENSABEX_BLOCK_WAREHOUSE_Inserter.Insert(activeDoc, dlg.SourceFileForInsert, dlg.BlockToInsert);
                    return Result.Success;
                }

                return Result.Cancel;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("FENSABEX_BLOCK_WAREHOUSE failed: " + ex.Message);
                RhinoApp.WriteLine("Check the source .3dm file or the command prompt for details.");
                return Result.Failure;
            }
        }
    }
}
