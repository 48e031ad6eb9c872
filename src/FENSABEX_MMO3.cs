/*
 * Makes copies of a picked set of objects that are each turned about a world axis and shifted
 * along world X. The user then clicks one copy to keep, and the other copies and all the originals
 * are deleted. The command runs only when the active viewport uses a perspective projection;
 * otherwise it shows a modal notice and cancels. The picked objects are widened to their groups'
 * members, and a temporary group binds an ungrouped set of several objects. Each copy set gets its
 * own group and remembers its sources' groups so that the kept copies can rejoin them. A finally
 * block deletes every created group on each exit, and deletes the copies unless the command
 * completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Display;
using Eto.Forms;
using Eto.Drawing;
using Color = System.Drawing.Color;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_MMO3 — дублювання обраних об'єктів та їх групи з поворотом навколо
    /// осей X (+90°) і Y (-90°) лише у перспективі; користувач обирає копію, що залишається.
    /// </summary>
    public class FENSABEX_MMO3 : Rhino.Commands.Command
    {
        public override string EnglishName => ql.sc.Is();

        /// <summary>
        /// The doc argument is never read; all work goes through RhinoDoc.ActiveDoc and its active
        /// view.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc activeDoc = RhinoDoc.ActiveDoc;
                if (activeDoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.BK());
                    RhinoApp.WriteLine(ql.sc.fN());
                    return Result.Failure;
                }
                // The active view is checked before any prompt because its viewport decides
                // whether the command may run at all.
                RhinoView activeView = activeDoc.Views.ActiveView;
                if (activeView == null)
                {
                    RhinoApp.WriteLine(ql.sc.Dp());
                    RhinoApp.WriteLine(ql.sc.IT());
                    return Result.Failure;
                }
                RhinoViewport activeViewport = activeView.ActiveViewport;
                string activeViewportName = activeViewport.Name;
                // Only a perspective projection is accepted. For any other viewport, two
                // command-line lines name that viewport, a modal notice is shown, and the command
                // cancels without touching the document.
                if (!activeViewport.IsPerspectiveProjection)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.It());
                    RhinoApp.WriteLine(ql.sc.IU() + activeViewportName + ql.sc.Iu());
                    try
                    {
                        Dialog<bool> messageDialog = new Dialog<bool>();
                        messageDialog.Title = ql.sc.IV();
                        // The dialog has a fixed 440 by 230 client area with 15 padding, and the
                        // label wraps at word boundaries to fit that width.
                        messageDialog.ClientSize = new Eto.Drawing.Size(440, 230);
                        messageDialog.Padding = new Padding(15);

                        Label lbl = new Label
                        {
                            Text = ql.sc.Iv() + activeViewportName + ql.sc.IW(),
                            Wrap = WrapMode.Word
                        };

                        Button okBtn = new Button { Text = ql.sc.bM() };
                        // OK closes the dialog with true, but that result is never read; however
                        // the dialog closes, the command returns Cancel.
                        okBtn.Click += (s, a) => messageDialog.Close(true);

                        messageDialog.Content = new StackLayout
                        {
                            Padding = 5,
                            Spacing = 12,
                            Orientation = Orientation.Vertical,
                            HorizontalContentAlignment = HorizontalAlignment.Stretch,
                            Items =
                            {
                                lbl,
                                new StackLayoutItem(okBtn, HorizontalAlignment.Center)
                            }
                        };

                        // ShowModal blocks until the dialog closes, with Rhino's main window as
                        // owner.
                        messageDialog.ShowModal(RhinoEtoApp.MainWindow);
                    }
                    catch (Exception ex)
                    {
                        // A failure to build or show the notice is only logged; the command still
                        // cancels.
                        RhinoApp.WriteLine(ql.sc.Iw() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.IX());
                    }
                    return Result.Cancel;
                }
                List<Guid> selectedObjectIds = new List<Guid>();

                try
                {
                    GetObject go = new GetObject();
                    go.SetCommandPrompt(ql.sc.Ix());
                    // GroupSelect turns a click on a grouped object into a pick of its whole
                    // group; at least one object is needed, with no upper limit.
                    go.GroupSelect = true;
                    go.GetMultiple(1, 0);
                    // Cancelling here needs no cleanup, since nothing has been created yet.
                    if (go.CommandResult() != Result.Success)
                    {
                        return Result.Cancel;
                    }
                    foreach (ObjRef objRef in go.Objects())
                    {
                        if (objRef != null)
                        {
                            selectedObjectIds.Add(objRef.ObjectId);
                        }
                    }
                    if (selectedObjectIds.Count == 0)
                    {
                        RhinoApp.WriteLine(ql.sc.IY());
                        RhinoApp.WriteLine(ql.sc.HL());
                        return Result.Cancel;
                    }

                    // Розширити набір: додати всіх учасників груп, до яких належать обрані об'єкти
                    HashSet<Guid> expandedIds = new HashSet<Guid>(selectedObjectIds);
                    // The loop walks a snapshot of the picks, so groups of members added along the
                    // way are not expanded. The set drops duplicates.
                    foreach (Guid sId in selectedObjectIds.ToList())
                    {
                        RhinoObject rObj = activeDoc.Objects.FindId(sId);
                        if (rObj == null)
                        {
                            continue;
                        }
                        int[] groupIndices = rObj.Attributes.GetGroupList();
                        if (groupIndices == null)
                        {
                            continue;
                        }
                        foreach (int gIdx in groupIndices)
                        {
                            RhinoObject[] gMembers = activeDoc.Groups.GroupMembers(gIdx);
                            if (gMembers == null)
                            {
                                continue;
                            }
                            foreach (RhinoObject member in gMembers)
                            {
                                expandedIds.Add(member.Id);
                            }
                        }
                    }
                    selectedObjectIds = expandedIds.ToList();
                }
                catch (Exception ex)
                {
                    // Any exception while picking or widening fails the command before anything is
                    // added.
                    RhinoApp.WriteLine(ql.sc.Iy() + ex.Message);
                    RhinoApp.WriteLine(ql.sc.IZ());
                    return Result.Failure;
                }

                // These locals are shared with the finally block, which deletes the listed copies,
                // strips and deletes the listed groups, and skips the rollback once committed is
                // true.
                List<Guid> allCreatedObjects = new List<Guid>();
                List<int> createdGroupIndices = new List<int>();
                bool committed = false;
                try
                {
                    // The first object seeds the intersection of group lists; if it is gone, the
                    // command fails.
                    RhinoObject firstObj = activeDoc.Objects.FindId(selectedObjectIds[0]);
                    if (firstObj == null)
                    {
                        RhinoApp.WriteLine(ql.sc.Iz());
                        RhinoApp.WriteLine(ql.sc.fq());
                        return Result.Failure;
                    }
                    int[] firstGroupIndices = firstObj.Attributes.GetGroupList();
                    List<int> sharedGroupIndices = firstGroupIndices == null
                        ? new List<int>()
                        : firstGroupIndices.ToList();
                    // Keeps only groups common to every object. For example, {1, 3, 4}, {3, 4} and
                    // {4, 8} leave {4}. An object that is missing or in no group empties the list
                    // and ends the loop.
                    for (int sIdx = 1; sIdx < selectedObjectIds.Count; sIdx++)
                    {
                        RhinoObject sObj = activeDoc.Objects.FindId(selectedObjectIds[sIdx]);
                        if (sObj == null)
                        {
                            sharedGroupIndices.Clear();
                            break;
                        }
                        int[] sGroupIndices = sObj.Attributes.GetGroupList();
                        if (sGroupIndices == null)
                        {
                            sharedGroupIndices.Clear();
                            break;
                        }
                        sharedGroupIndices = sharedGroupIndices.Intersect(sGroupIndices).ToList();
                    }
                    bool hadExistingGroup = sharedGroupIndices.Count > 0;
                    // The temporary group is made for two or more objects with no common group.
                    // Its index is recorded so it is stripped and deleted later.
                    if (selectedObjectIds.Count > 1 && !hadExistingGroup)
                    {
                        try
                        {
                            int newGroupIndex = activeDoc.Groups.Add(ql.sc.iA(), selectedObjectIds);
                            createdGroupIndices.Add(newGroupIndex);
                        }
                        catch (Exception ex)
                        {
                            // Failing to add the temporary group is only logged; the copies are
                            // still made.
                            RhinoApp.WriteLine(ql.sc.ia() + ex.Message);
                            RhinoApp.WriteLine(ql.sc.iB());
                        }
                    }
                    Point3d sourceCenter;
                    double offsetStep;
                    try
                    {
                        // Builds the union of the accurate bounding boxes of objects that have
                        // geometry. If none contribute, the box is invalid and the command fails.
                        BoundingBox combinedBox = BoundingBox.Empty;
                        foreach (Guid sId in selectedObjectIds)
                        {
                            RhinoObject rObj = activeDoc.Objects.FindId(sId);
                            if (rObj == null || rObj.Geometry == null)
                            {
                                continue;
                            }
                            combinedBox.Union(rObj.Geometry.GetBoundingBox(true));
                        }
                        if (!combinedBox.IsValid)
                        {
                            RhinoApp.WriteLine(ql.sc.ib());
                            RhinoApp.WriteLine(ql.sc.iC());
                            return Result.Failure;
                        }
                        sourceCenter = combinedBox.Center;
                        // The step is the larger of the box's X and Y extents times the step
                        // factor; Z is ignored. For a box from (0,0,0) to (10,4,2), the extent
                        // used is 10, so with a factor of 2 copy set 0 moves 20 and copy set 1
                        // moves 40.
                        offsetStep = Math.Max(combinedBox.Diagonal.X, combinedBox.Diagonal.Y) * FENSABEX_MMO3_Defaults.FENSABEX_MMO3_VAR2_StepFactor;
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.ic() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iD());
                        return Result.Failure;
                    }
                    // Copy set mIdx reads its axis and angle from these arrays: set 0 turns +90
                    // degrees about world X and set 1 turns -90 degrees about world Y. Both turns
                    // pass through the box centre, not the construction plane. The copy count
                    // therefore cannot exceed the two entries here.
                    Vector3d[] axes = new Vector3d[] { Vector3d.XAxis, Vector3d.YAxis };
                    double[] baseAngles = new double[] { 90.0, -90.0 };
                    List<List<Guid>> copySets = new List<List<Guid>>();
                    copySets.Add(selectedObjectIds);
                    Dictionary<Guid, int[]> copySourceGroups = new Dictionary<Guid, int[]>();
                    try
                    {
                        for (int mIdx = 0; mIdx < FENSABEX_MMO3_Defaults.FENSABEX_MMO3_VAR1_CopyCount; mIdx++)
                        {
                            Transform rotation = Transform.Rotation(RhinoMath.ToRadians(baseAngles[mIdx]),
                                axes[mIdx], sourceCenter);
                            // The product applies the rotation first and then the shift, so each
                            // set turns in place about the centre and then moves (mIdx + 1) steps
                            // along world X.
                            Transform placement = Transform.Translation(offsetStep * (mIdx + 1), 0.0, 0.0) * rotation;
                            List<Guid> groupObjects = new List<Guid>();
                            foreach (Guid sId in selectedObjectIds)
                            {
                                RhinoObject rObj = activeDoc.Objects.FindId(sId);
                                if (rObj == null || rObj.Geometry == null)
                                {
                                    continue;
                                }
                                // The copy keeps the source's attributes minus every group, and
                                // its source's group list is saved for when the choice is made.
                                ObjectAttributes copyAttributes = rObj.Attributes.Duplicate();
                                copyAttributes.RemoveFromAllGroups();
                                Guid newObjectId = activeDoc.Objects.Add(rObj.Geometry, copyAttributes);
                                copySourceGroups[newObjectId] = rObj.Attributes.GetGroupList();
                                // The copy is added at the source's place and then moved by the
                                // combined transform; the id kept is the one Add returned.
                                activeDoc.Objects.Transform(newObjectId, placement, true);
                                groupObjects.Add(newObjectId);
                                // The copy is listed at once, so a failure mid-loop still lets the
                                // finally block delete copies already made.
                                allCreatedObjects.Add(newObjectId);
                            }
                            // Only sets with two or more copies get a group, so one click on any
                            // member picks the whole set.
                            if (groupObjects.Count > 1)
                            {
                                int newGroupIndex = activeDoc.Groups.Add(groupObjects);
                                createdGroupIndices.Add(newGroupIndex);
                            }
                            // Copy set mIdx lands at index mIdx + 1, because index 0 holds the
                            // originals.
                            copySets.Add(groupObjects);
                        }
                        activeDoc.Views.Redraw();
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.id() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iE());
                        return Result.Failure;
                    }
                    List<Guid> chosenGroup;
                    try
                    {
                        // Clearing the selection and disabling pre-selection means the choice must
                        // come from a new click.
                        activeDoc.Objects.UnselectAll();
                        activeDoc.Views.Redraw();
                        GetObject selectDuplicate = new GetObject();
                        selectDuplicate.SetCommandPrompt(ql.sc.ie());
                        selectDuplicate.EnablePreSelect(false, true);
                        selectDuplicate.GroupSelect = true;
                        selectDuplicate.AlreadySelectedObjectSelect = true;
                        // The negative maximum ends the prompt after one pick, and only the first
                        // picked id is used.
                        selectDuplicate.GetMultiple(1, -1);
                        if (selectDuplicate.CommandResult() != Result.Success)
                        {
                            return Result.Cancel;
                        }
                        Guid refClickId = selectDuplicate.Object(0).ObjectId;
                        chosenGroup = null;
                        // The search starts at 1, so the originals cannot be kept. A click on an
                        // original leaves chosenGroup null and cancels, and the finally block
                        // deletes the copies.
                        for (int gIdx = 1; gIdx < copySets.Count; gIdx++)
                        {
                            if (copySets[gIdx].Contains(refClickId))
                            {
                                chosenGroup = copySets[gIdx];
                                break;
                            }
                        }
                        if (chosenGroup == null)
                        {
                            RhinoApp.WriteLine(ql.sc.iF());
                            RhinoApp.WriteLine(ql.sc.@if());
                            return Result.Cancel;
                        }
                        HashSet<Guid> removedCopies = new HashSet<Guid>();
                        // Every copy set except the chosen one is deleted. Ids that Delete reports
                        // as removed are recorded; a failure on one object is logged and the rest
                        // go on.
                        for (int gIdx = 1; gIdx < copySets.Count; gIdx++)
                        {
                            List<Guid> obsoleteGroup = copySets[gIdx];
                            if (ReferenceEquals(obsoleteGroup, chosenGroup))
                            {
                                continue;
                            }
                            foreach (Guid objId in obsoleteGroup)
                            {
                                try
                                {
                                    if (activeDoc.Objects.Delete(objId, true))
                                    {
                                        removedCopies.Add(objId);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    RhinoApp.WriteLine(ql.sc.iG() + objId.ToString() + ql.sc.b() + ex.Message);
                                }
                            }
                        }
                        // After a copy is chosen, all widened originals are deleted, including
                        // group members pulled in by the widening. They are not recorded because
                        // they were never in allCreatedObjects.
                        foreach (Guid sId in selectedObjectIds)
                        {
                            try
                            {
                                activeDoc.Objects.Delete(sId, true);
                            }
                            catch (Exception ex)
                            {
                                RhinoApp.WriteLine(ql.sc.ig() + sId.ToString() + ql.sc.b() + ex.Message);
                            }
                        }
                        // This drops deleted copies from the rollback list so a later failure does
                        // not try to delete them twice.
                        allCreatedObjects.RemoveAll(objId => removedCopies.Contains(objId));
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.iH() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iE());
                        return Result.Failure;
                    }
                    try
                    {
                        // Each kept object is a copy, so it has an entry in copySourceGroups. It
                        // first rejoins its source's groups, which include the temporary group
                        // when one was made, and then leaves every created group. The net effect
                        // is only the groups the source had before.
                        foreach (Guid survivorId in chosenGroup)
                        {
                            RhinoObject survivor = activeDoc.Objects.FindId(survivorId);
                            if (survivor == null)
                            {
                                continue;
                            }
                            int[] sourceGroups;
                            if (copySourceGroups.TryGetValue(survivorId, out sourceGroups) && sourceGroups != null)
                            {
                                foreach (int srcIdx in sourceGroups)
                                {
                                    survivor.Attributes.AddToGroup(srcIdx);
                                }
                            }
                            foreach (int gIdx in createdGroupIndices)
                            {
                                survivor.Attributes.RemoveFromGroup(gIdx);
                            }
                            // CommitChanges applies the group edits to the document object.
                            survivor.CommitChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.ih() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iI());
                        return Result.Failure;
                    }
                    // This is set only after every step succeeded, so the finally block skips the
                    // rollback and only deletes the created groups.
                    committed = true;
                    activeDoc.Views.Redraw();
                    return Result.Success;
                }
                finally
                {
                    try
                    {
                        // Rollback deletes every copy still listed, then strips the created groups
                        // from the originals. Originals already deleted by the choice step are
                        // skipped by the null check.
                        if (!committed)
                        {
                            foreach (Guid objId in allCreatedObjects)
                            {
                                try
                                {
                                    activeDoc.Objects.Delete(objId, true);
                                }
                                catch (Exception ex)
                                {
                                    RhinoApp.WriteLine(ql.sc.ii() + objId.ToString() + ql.sc.b() + ex.Message);
                                }
                            }
                            foreach (Guid sId in selectedObjectIds)
                            {
                                RhinoObject survivor = activeDoc.Objects.FindId(sId);
                                if (survivor == null)
                                {
                                    continue;
                                }
                                foreach (int gIdx in createdGroupIndices)
                                {
                                    survivor.Attributes.RemoveFromGroup(gIdx);
                                }
                                try
                                {
                                    survivor.CommitChanges();
                                }
                                catch
                                {
                                    // Ignore: кандидат міг бути вже видалений на попередньому етапі
                                }
                            }
                        }
                        // On every exit, success included, each group this command made is
                        // deleted.
                        foreach (int gIdx in createdGroupIndices)
                        {
                            try
                            {
                                activeDoc.Groups.Delete(gIdx);
                            }
                            catch
                            {
                                // Ignore: група могла бути вже очищена
                            }
                        }
                        activeDoc.Views.Redraw();
                    }
                    catch (Exception ex)
                    {
                        // Errors during cleanup are only logged; the result already returned
                        // stands.
                        RhinoApp.WriteLine(ql.sc.iJ() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.ij());
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch-all reports, with the command name, anything no inner block handled.
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ek() + ex.Message);
                RhinoApp.WriteLine(ql.sc.iK());
                return Result.Failure;
            }
        }
    }
}
