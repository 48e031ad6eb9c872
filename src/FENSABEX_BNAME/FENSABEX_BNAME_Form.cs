/*
 * Renames the block definition behind a picked block instance. The user picks one instance, its
 * definition is resolved, and a modal dialog returns the new name, where null or empty means
 * cancel. The rename runs inside an undo record, after a check that no live definition already
 * uses the name. The undoOpen flag records whether that undo record still needs closing, so the
 * exception handler closes it only when it is still open. Progress messages go through Log and
 * print nothing; only errors, hints and the final success line reach the command line.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_BNAME : Command
    {
        public override string EnglishName => "FENSABEX_BNAME";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (doc == null) return Result.Failure;

            // undoId stays 0 until BeginUndoRecord runs, and the catch block closes a record only
            // when the flag is set and the id is non-zero.
            uint undoId = 0;
            bool undoOpen = false;

            try
            {
                FENSABEX_BNAME_Config.Log("Pick block instance...");
                var go = new GetObject();
                go.SetCommandPrompt("Pick block instance");
                // Only block instances can be picked, and with GroupSelect off a grouped instance
                // is picked on its own.
                go.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
                go.GroupSelect = false;
                go.SubObjectSelect = false;
                go.Get();

                if (go.CommandResult() != Result.Success)
                {
                    FENSABEX_BNAME_Config.Log("Selection cancelled.");
                    return go.CommandResult();
                }

                // A picked object that does not cast to an instance ends the command with Nothing
                // rather than Failure.
                var instanceObj = go.Object(0).Object() as InstanceObject;
                if (instanceObj == null)
                {
                    FENSABEX_BNAME_Config.Log("Selected object is not a block instance.");
                    return Result.Nothing;
                }

                var idef = instanceObj.InstanceDefinition;
                if (idef == null || idef.IsDeleted)
                {
                    FENSABEX_BNAME_Config.Error("Cannot resolve the block definition.");
                    return Result.Failure;
                }

                string oldName = idef.Name;
                FENSABEX_BNAME_Config.Log("Block: '" + oldName + "'");

                string newName;
                using (var dlg = new FENSABEX_BNAME_Dialog(oldName))
                {
                    newName = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
                }

                // The dialog returns null or an empty string when the user backs out.
                if (string.IsNullOrEmpty(newName))
                {
                    FENSABEX_BNAME_Config.Log("Rename cancelled.");
                    return Result.Cancel;
                }

                FENSABEX_BNAME_Config.Log("New name: '" + newName + "'");

                undoId = doc.BeginUndoRecord("FENSABEX_BNAME");
                undoOpen = true;

                // A deleted definition with the same name does not block the rename; only a live
                // one does.
                var existing = doc.InstanceDefinitions.Find(newName);
                if (existing != null && !existing.IsDeleted)
                {
                    FENSABEX_BNAME_Config.Error("Block '" + newName + "' already exists (detected at rename).");
                    // The undo record is closed before returning so it is not left open.
                    doc.EndUndoRecord(undoId);
                    undoOpen = false;
                    return Result.Failure;
                }

                // The current description is passed back, so only the name changes.
                bool renamed = doc.InstanceDefinitions.Modify(idef, newName, idef.Description, false);
                // The record is closed before the result is checked, so a failed Modify still
                // leaves no open record.
                doc.EndUndoRecord(undoId);
                undoOpen = false;

                if (!renamed)
                {
                    FENSABEX_BNAME_Config.Error("Rename failed — block may be locked or have references.");
                    return Result.Failure;
                }

                doc.Views.Redraw();
                RhinoApp.WriteLine("FENSABEX_BNAME: renamed '" + oldName + "' → '" + newName + "'");
                return Result.Success;
            }
            catch (System.Exception ex)
            {
                // Reached only if an exception occurs while the record is open.
                if (undoOpen && undoId != 0) doc.EndUndoRecord(undoId);
                FENSABEX_BNAME_Config.Error("FENSABEX_BNAME failed: " + ex.Message);
                FENSABEX_BNAME_Config.Hint("Check the command line for context.");
                return Result.Failure;
            }
        }
    }
}
