/*
 * Makes rotated copies of a picked set of objects around a point the user clicks, then keeps the
 * set the user clicks next and deletes the other sets. The keepable sets are the originals and
 * every copy set. The picked objects are first widened to all members of their groups. When more
 * than one object is picked and they share no group, a temporary named group binds them. Each copy
 * set turns about the Z axis of the clicked view's construction plane through the clicked point,
 * and gets its own group when it has more than one object. Lists of created objects and created
 * group indices feed a finally block that deletes every created group on each exit, and also
 * deletes the copies unless the command reached its end.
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
    /// FENSABEX_MMO — три копії обраних об'єктів та їх групи, повернуті на -90°, -180° і -270°
    /// навколо осі Z площини побудови через вказану точку; користувач обирає набір, що залишається.
    /// </summary>
    public class FENSABEX_MMO : Rhino.Commands.Command
    {
        public override string EnglishName => ql.sc.ik();

        /// <summary>
        /// The doc argument is never read; every lookup, addition, deletion and redraw goes through
        /// RhinoDoc.ActiveDoc, so that is the document this command changes.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc activeDoc = RhinoDoc.ActiveDoc;
                // With no active document the command stops before any prompt, so nothing exists
                // yet that would need undoing.
                if (activeDoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.BK());
                    RhinoApp.WriteLine(ql.sc.fN());
                    return Result.Failure;
                }
                List<Guid> selectedObjectIds = new List<Guid>();

                try
                {
                    GetObject go = new GetObject();
                    go.SetCommandPrompt(ql.sc.iL());
                    // GroupSelect makes a click on a grouped object pick its whole group, and
                    // GetMultiple(1, 0) asks for at least one object with no upper limit.
                    go.GroupSelect = true;
                    go.GetMultiple(1, 0);
                    // Escape or any other non-success result returns Cancel here; nothing has been
                    // added to the document yet, so no cleanup is needed.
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
                    // The loop walks a ToList snapshot of the picks, so only groups of the picked
                    // objects are expanded, not groups of members added along the way. The set
                    // drops an object reached twice, for example one that is both picked and in a
                    // picked object's group.
                    HashSet<Guid> expandedIds = new HashSet<Guid>(selectedObjectIds);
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
                    RhinoApp.WriteLine(ql.sc.Iy() + ex.Message);
                    RhinoApp.WriteLine(ql.sc.IZ());
                    return Result.Failure;
                }
                // These three locals are shared with the finally block below, which reads them to
                // decide what to delete and what to strip.
                List<Guid> allCreatedObjects = new List<Guid>();
                List<int> createdGroupIndices = new List<int>();
                bool committed = false;
                try
                {

                    // The first widened object seeds the intersection of group lists; if it is no
                    // longer in the document the command fails.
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
                    // Narrows the seed to groups common to every object. Example: lists {2, 5},
                    // {5, 7} and {5} leave {5}. An object that is missing or in no group clears
                    // the list and stops the loop, so the set counts as sharing no group.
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
                    int initialSelectedObjectsCount = selectedObjectIds.Count;
                    // A temporary group is made only when there is more than one object and no
                    // common group; a single object, or a set already bound by a shared group, is
                    // left as is.
                    if (initialSelectedObjectsCount != 1 && !hadExistingGroup && initialSelectedObjectsCount > 1)
                    {
                        try
                        {
                            // The index is recorded so that kept objects have it stripped and the
                            // finally block deletes the group on every exit.
                            int newGroupIndex = activeDoc.Groups.Add(ql.sc.il(), selectedObjectIds);
                            createdGroupIndices.Add(newGroupIndex);
                        }
                        catch (Exception ex)
                        {
                            // Failing to add the temporary group is only logged; the command
                            // carries on with the originals ungrouped.
                            RhinoApp.WriteLine(ql.sc.ia() + ex.Message);
                            RhinoApp.WriteLine(ql.sc.iB());
                        }
                    }
                    Point3d sourceCenter;
                    try
                    {
                        // Builds the union of the accurate bounding boxes of the objects still
                        // present. Objects without geometry are skipped; if none contribute, the
                        // box stays invalid and the command fails.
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
                        // The box centre is only the base point and rubber-band anchor of the
                        // point prompt; the rotation centre is the point clicked there.
                        sourceCenter = combinedBox.Center;
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.iM() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iD());
                        return Result.Failure;
                    }
                    Point3d rotationCentre;
                    Plane constructionPlane;
                    try
                    {
                        GetPoint getPoint = new GetPoint();
                        getPoint.SetCommandPrompt(ql.sc.im());
                        getPoint.SetBasePoint(sourceCenter, true);
                        // While the cursor moves, a yellow line two pixels wide joins the box
                        // centre to the cursor. An exception in one redraw is written to the
                        // command line, and the prompt keeps running.
                        getPoint.DynamicDraw += (sender, e) =>
                        {
                            try
                            {
                                e.Display.DrawLine(sourceCenter, e.CurrentPoint, Color.Yellow, 2);
                            }
                            catch (Exception ex)
                            {
                                RhinoApp.WriteLine(ql.sc.qC() + ex.Message);
                            }
                        };
                        getPoint.Get();
                        // Cancelling here returns Cancel; the finally block then takes the
                        // temporary group off the originals and deletes it.
                        if (getPoint.CommandResult() != Result.Success)
                        {
                            return Result.Cancel;
                        }
                        rotationCentre = getPoint.Point();
                        // The view where the point was clicked supplies the construction plane
                        // whose Z axis becomes the rotation axis.
                        RhinoView pointView = getPoint.View();
                        if (pointView == null)
                        {
                            RhinoApp.WriteLine(ql.sc.HM());
                            RhinoApp.WriteLine(ql.sc.Hm());
                            return Result.Failure;
                        }
                        constructionPlane = pointView.ActiveViewport.ConstructionPlane();
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.iN() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.@in());
                        return Result.Failure;
                    }
                    // Index 0 holds the widened originals, so they can be kept as well as any
                    // copy. Entry k holds the ids of copy set k.
                    List<List<Guid>> copySets = new List<List<Guid>>();
                    copySets.Add(selectedObjectIds);
                    // Maps each new copy to its source's group list as read when the copy is made,
                    // so a kept copy can rejoin those groups.
                    Dictionary<Guid, int[]> copySourceGroups = new Dictionary<Guid, int[]>();
                    try
                    {
                        // Copy set mIdx turns by StepDegrees times mIdx, so the turns grow in
                        // equal steps. With a step of 45 and three copies, the sets would lie at
                        // 45, 90 and 135 degrees. A positive angle turns counterclockwise seen
                        // from the plane's positive Z.
                        for (int mIdx = 1; mIdx <= FENSABEX_MMO_Defaults.CopyCount; mIdx++)
                        {
                            List<Guid> groupObjects = new List<Guid>();
                            Transform rotation = Transform.Rotation(RhinoMath.ToRadians(FENSABEX_MMO_Defaults.StepDegrees * mIdx),
                                constructionPlane.ZAxis, rotationCentre);
                            foreach (Guid sId in selectedObjectIds)
                            {
                                RhinoObject rObj = activeDoc.Objects.FindId(sId);
                                if (rObj == null || rObj.Geometry == null)
                                {
                                    continue;
                                }
                                // The copy takes the source's attributes but leaves every group,
                                // so it never joins the original's groups while the choice is
                                // pending.
                                ObjectAttributes copyAttributes = rObj.Attributes.Duplicate();
                                copyAttributes.RemoveFromAllGroups();
                                // The copy is added at the source's place and then moved by the
                                // rotation. The id kept for it is the one Add returned.
                                Guid newObjectId = activeDoc.Objects.Add(rObj.Geometry, copyAttributes);
                                copySourceGroups[newObjectId] = rObj.Attributes.GetGroupList();
                                activeDoc.Objects.Transform(newObjectId, rotation, true);
                                groupObjects.Add(newObjectId);
                                // Each copy is recorded as soon as it exists, so a failure partway
                                // through the loop still lets the finally block delete the copies
                                // already made.
                                allCreatedObjects.Add(newObjectId);
                            }
                            // Only sets of two or more copies get a group; a lone copy needs none
                            // to be picked whole.
                            if (groupObjects.Count > 1)
                            {
                                int newGroupIndex = activeDoc.Groups.Add(groupObjects);
                                createdGroupIndices.Add(newGroupIndex);
                            }
                            // Each set is added even if it is empty, which keeps copy set k at
                            // index k of copySets.
                            copySets.Add(groupObjects);
                        }
                        activeDoc.Views.Redraw();
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.iO() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iE());
                        return Result.Failure;
                    }
                    List<Guid> chosenGroup;
                    try
                    {
                        // Clearing the selection, and turning pre-selection off below, makes the
                        // choice come from a fresh click.
                        activeDoc.Objects.UnselectAll();
                        activeDoc.Views.Redraw();
                        GetObject selectDuplicate = new GetObject();
                        selectDuplicate.SetCommandPrompt(ql.sc.io());
                        selectDuplicate.EnablePreSelect(false, true);
                        selectDuplicate.GroupSelect = true;
                        selectDuplicate.AlreadySelectedObjectSelect = true;
                        // With group selection one click takes a whole set. The negative maximum
                        // ends the prompt as soon as one object is picked.
                        selectDuplicate.GetMultiple(1, -1);
                        if (selectDuplicate.CommandResult() != Result.Success)
                        {
                            return Result.Cancel;
                        }
                        // Only the first picked id decides which set is kept.
                        Guid refClickId = selectDuplicate.Object(0).ObjectId;
                        chosenGroup = null;
                        foreach (List<Guid> mGroup in copySets)
                        {
                            if (mGroup.Contains(refClickId))
                            {
                                chosenGroup = mGroup;
                                break;
                            }
                        }
                        // A click on an object outside every set cancels; the finally block then
                        // deletes all the copies and created groups.
                        if (chosenGroup == null)
                        {
                            RhinoApp.WriteLine(ql.sc.iP());
                            RhinoApp.WriteLine(ql.sc.ip());
                            return Result.Cancel;
                        }
                        // Every set except the chosen one is deleted, including the originals when
                        // a copy is kept. Only ids that Delete reports as removed are recorded,
                        // and a failure on one object is logged while the rest go on.
                        HashSet<Guid> removedCopies = new HashSet<Guid>();
                        foreach (List<Guid> mGroup in copySets)
                        {
                            if (ReferenceEquals(mGroup, chosenGroup))
                            {
                                continue;
                            }
                            foreach (Guid objId in mGroup)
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
                                    RhinoApp.WriteLine(ql.sc.Fo() + objId.ToString() + ql.sc.b() + ex.Message);
                                }
                            }
                        }
                        // Removing the deleted copies from the list keeps a later rollback from
                        // deleting them again.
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
                        // For each kept object, the code adds it to its source's groups, then
                        // removes it from every group this command made, then commits. The order
                        // matters because the source lists were read after the temporary group
                        // existed. Adding first and removing afterwards leaves only the groups the
                        // source had before. Kept originals have no copySourceGroups entry, so
                        // only the removal runs for them.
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
                            survivor.CommitChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.ih() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.iI());
                        return Result.Failure;
                    }
                    // This is set only after every step succeeded. The finally block then skips
                    // the rollback but still deletes the created groups, which no kept object
                    // belongs to any more.
                    committed = true;
                    activeDoc.Views.Redraw();
                    return Result.Success;
                }
                finally
                {
                    try
                    {
                        // Rollback deletes every copy still listed, then takes the created groups
                        // off each widened original that is still present.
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
                        // On every exit, each group this command made is deleted.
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
                        // A failure during cleanup is only written to the command line; the result
                        // already returned by the try block stands.
                        RhinoApp.WriteLine(ql.sc.iJ() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.ij());
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch-all reports, with the command name, anything the inner blocks did not
                // handle.
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ek() + ex.Message);
                RhinoApp.WriteLine(ql.sc.iK());
                return Result.Failure;
            }
        }
    }
}
