/*
 * Re-justifies Rhino text entities without moving them on screen. The command first gathers text
 * objects that are already selected, then asks for a justification in a modal dialog. Only if no
 * text was preselected does it prompt on the command line, and that prompt shows the chosen
 * justification. Each object is duplicated, given the new justification, shifted so its
 * bounding-box center stays where it was, and swapped into the document inside one undo record.
 * Each stage catches its own exceptions, reports them through localized messages and returns
 * Failure or Cancel, so a later stage runs only after the earlier ones succeed.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Display;
using Eto.Forms;
using Eto.Drawing;
using Rhino.UI;
using VELBEREX.Json;
using Localization = VELBEREX.Json.Localization;

namespace VELBEREX
{
    /// <summary>
    /// Registered Rhino command; RunCommand is the entry point, and the static helpers share no
    /// state, passing the document and object lists explicitly.
    /// </summary>
    public class FENSABEX_TA : Rhino.Commands.Command
    {
        public override string EnglishName => Localization.FensabexTaCommandName;

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine(Localization.JkKtaErrorDocMissing);
                    return Result.Failure;
                }

                // Captured before the dialog opens; an empty list, not null, means no text was
                // preselected, which triggers the command-line fallback below.
                List<RhinoObject> initialTextObjects;
                try
                {
                    initialTextObjects = FindSelectedTextObjects(doc);
                }
                catch (Exception ex)
                {
                    RhinoApp.WriteLine(Localization.FensabexTaErrorFindingInitialText + ex.Message);
                    RhinoApp.WriteLine(Localization.FensabexTaErrorEncounteredTrace);
                    return Result.Failure;
                }

                // Stays null when the dialog is closed without a choice, which is treated as a
                // cancel rather than a failure.
                TextJustification? selectedJustification = null;
                try
                {
                    using (var dialog = new FENSABEX_TA_Dialog())
                    {
                        dialog.ShowModal(RhinoEtoApp.MainWindow); // 親ウィンドウを指定
                        selectedJustification = dialog.SelectedJustification;
                    }
                }
                catch (Exception ex)
                {
                    RhinoApp.WriteLine(Localization.FensabexTaErrorDisplayingDialog + ex.Message);
                    RhinoApp.WriteLine(Localization.FensabexTaDialogErrorTrace);
                    return Result.Failure;
                }


                if (!selectedJustification.HasValue)
                {
                    RhinoApp.WriteLine(Localization.FensabexTaCommandCanceled);
                    return Result.Cancel;
                }

                var justification = selectedJustification.Value;

                // 初期選択がなかった場合はコマンドで選択
                if (initialTextObjects.Count == 0)
                {
                    try
                    {
                        // Replaces the empty list; the helper swallows its own exceptions and
                        // returns null, so this catch only sees errors raised outside it.
                        initialTextObjects = GetTextObjectsWithCommand(doc, justification);
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(Localization.FensabexTaErrorSelectingText + ex.Message);
                        return Result.Failure;
                    }
                    // Null means the prompt was escaped or failed; an empty list means only
                    // non-text annotations were picked. Both end as Cancel.
                    if (initialTextObjects == null || initialTextObjects.Count == 0)
                    {
                        RhinoApp.WriteLine(Localization.FensabexTaNoObjectSelectedCanceled);
                        return Result.Cancel;
                    }
                }

                // Counts only objects actually replaced; skipped objects are dropped silently and
                // failed replacements are logged, so it can be below the input count.
                int successCount = 0;
                try
                {
                    successCount = AlignTextObjectsBoundingBox(doc, initialTextObjects, justification);
                    // Refreshes the viewports once after all replacements rather than per object;
                    // skipped if alignment throws.
                    doc.Views.Redraw();
                }
                catch (Exception ex)
                {
                    RhinoApp.WriteLine(Localization.FensabexTaErrorExecutingAlignment + ex.Message);
                    RhinoApp.WriteLine(Localization.FensabexTaAlignmentErrorTrace);
                    return Result.Failure;
                }

                // Passes the success count and the justification as format arguments 0 and 1.
                RhinoApp.WriteLine(string.Format(Localization.FensabexTaCommandCompleted, successCount, justification));
                return Result.Success;
            }
            catch (Exception ex)
            {
                // Catch-all for any unexpected errors
                RhinoApp.WriteLine(Localization.FensabexTaUnexpectedError + ex.Message);
                RhinoApp.WriteLine(Localization.FensabexTaUnexpectedErrorTrace);
                return Result.Failure;
            }
        }

        /// <summary>
        /// Finds selected text objects at command start
        /// </summary>
        static List<RhinoObject> FindSelectedTextObjects(RhinoDoc doc)
        {
            var textObjects = new List<RhinoObject>();

            try
            {
                // Lights and grips are excluded (both flags false); everything else selected is
                // filtered to text entities, so other selected geometry is ignored.
                var objects = doc.Objects.GetSelectedObjects(false, false);
                foreach (var obj in objects)
                {
                    if (obj != null && obj.Geometry != null && obj.Geometry is TextEntity)
                    {
                        textObjects.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the partial list returned, so a failed scan falls
                // through to interactive selection instead of aborting the command.
                RhinoApp.WriteLine(Localization.FensabexTaErrorSearchingSelectedText + ex.Message);
            }

            return textObjects;
        }

        /// <summary>
        /// Gets text objects with command-line selection (fallback)
        /// </summary>
        static List<RhinoObject> GetTextObjectsWithCommand(RhinoDoc doc, TextJustification justification)
        {
            try
            {
                var getObject = new GetObject();
                // The prompt shows the justification chosen earlier, which is why the dialog runs
                // before this selection.
                getObject.SetCommandPrompt(Localization.FensabexTaSelectMultiplePrompt + justification.ToString() + Localization.DefaultSuffix);
                // The annotation filter also admits non-text annotations, so the loop below keeps
                // only TextEntity geometry.
                getObject.GeometryFilter = ObjectType.Annotation;
                getObject.GroupSelect = true;
                getObject.SubObjectSelect = false;
                // Requires at least one object, with no upper limit (0 means unbounded).
                getObject.GetMultiple(1, 0);

                if (getObject.CommandResult() != Result.Success)
                {
                    return null;
                }

                var textObjects = new List<RhinoObject>();
                for (int i = 0; i < getObject.ObjectCount; i++)
                {
                    var objRef = getObject.Object(i);
                    if (objRef != null)
                    {
                        var rhObj = objRef.Object();
                        if (rhObj != null && rhObj.Geometry is TextEntity)
                        {
                            textObjects.Add(rhObj);
                        }
                    }
                }
                return textObjects;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(Localization.FensabexTaErrorGettingTextObjects + ex.Message);
                RhinoApp.WriteLine(Localization.FensabexTaSelectionErrorTrace);
                return null;
            }
        }


        /// <summary>
        /// Performs bounding box alignment for selected text objects
        /// </summary>
        static int AlignTextObjectsBoundingBox(RhinoDoc doc, List<RhinoObject> textObjects, TextJustification justification)
        {
            int successCount = 0;

            // One undo record wraps every replacement so a single undo restores all objects; the
            // finally block closes it even if the loop throws.
            uint undoRecord = doc.BeginUndoRecord(Localization.FensabexTaCommandName);
            try
            {
                foreach (var rhObj in textObjects)
                {
                    // The per-object try keeps one bad object from stopping the rest.
                    try
                    {
                        var textEntity = rhObj.Geometry as TextEntity;
                        if (textEntity == null) continue;

                        // Works on a copy so the document geometry is untouched until Replace
                        // succeeds.
                        var geom = textEntity.Duplicate() as TextEntity;
                        if (geom == null) continue;

                        // Tight bounding box (accurate = true) of the text as currently justified;
                        // its center is the visual position to preserve.
                        var originalBBox = geom.GetBoundingBox(true);
                        if (!originalBBox.IsValid) continue;

                        // Changing the justification moves the text relative to its plane origin,
                        // so the bounding box shifts.
                        geom.Justification = justification;

                        var newBBox = geom.GetBoundingBox(true);
                        if (!newBBox.IsValid) continue;

                        // Example: center before (10,5,0), after re-justifying (14,3,0),
                        // translation (-4,2,0); moving the plane origin by that brings the new box
                        // center back to (10,5,0).
                        Vector3d translation = originalBBox.Center - newBBox.Center;
                        if (!translation.IsZero)
                        {
                            var plane = geom.Plane;
                            plane.Origin += translation;
                            // Plane is a struct, so the modified copy must be assigned back for
                            // the shifted origin to take effect.
                            geom.Plane = plane;
                        }

                        // Swaps in the edited copy under the same id; a false return is logged
                        // with the id and not counted.
                        if (doc.Objects.Replace(rhObj.Id, geom))
                        {
                            successCount++;
                        }
                        else
                        {
                            RhinoApp.WriteLine(Localization.FensabexTaErrorReplaceFailed + rhObj.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(Localization.FensabexTaErrorProcessingObject + ex.Message);
                    }
                }
            }
            finally
            {
                doc.EndUndoRecord(undoRecord);
            }

            return successCount;
        }
    }
}
