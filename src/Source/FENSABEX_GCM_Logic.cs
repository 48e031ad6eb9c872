/*
 * Runs one interactive move or copy of the selected objects by a stored distance, snapped to a
 * direction. It asks for objects (adding members of their groups) and then a base point. When the
 * session holds no positive distance, it also asks for a first distance with the distance picker.
 * It then runs the snapping point getter, whose option lets the user pick a new distance and
 * return to the getter. Finally it applies the getter's last transform inside one undo record,
 * either by transforming the objects or by adding transformed duplicates. Ortho is forced on
 * during each pick and restored afterwards.
 */
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELBEREX
{
    public static class FENSABEX_GCM_Logic
    {
        /// <summary>
        /// Main entry point for Move and Copy.
        /// isCopy=false → Move
        /// isCopy=true  → Copy
        /// </summary>
        public static bool Execute(FENSABEX_GCM_Session session, bool isCopy)
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_NO_DOC);
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_NO_DOC_HINT);
                    return false;
                }

                // The preview mode is read once from the session and handed to the getter when the
                // getter is built.
                FENSABEX_GCM_PreviewMode currentMode = session.GetStoredPreviewMode();

                // Object selection
                var go = new GetObject();
                go.SetCommandPrompt(FENSABEX_GCM_Strings.LBL_GCM_COMENT_SELECT +
                    (isCopy ? FENSABEX_GCM_Strings.LBL_COPY : FENSABEX_GCM_Strings.LBL_MOVE));
                go.GroupSelect = true;
                go.EnablePreSelect(true, true);
                // GetMultiple(1, 0) requires at least one object and sets no upper limit. Objects
                // selected before the command started are accepted.
                go.GetMultiple(1, 0);

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                    return false;

                List<Guid> objIds = go.Objects().Select(a => a.ObjectId).ToList();
                if (objIds.Count == 0)
                {
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_CANCEL_NO_OBJECTS);
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_CANCEL_EMPTY_RETRY);
                    return false;
                }

                // The selection is expanded to whole groups, and the set removes duplicates when
                // several picked objects share a group. Only the originally picked objects are
                // scanned, so groups of members added here are not expanded further.
                var allTargetIds = new HashSet<Guid>(objIds);
                foreach (var id in objIds.ToList())
                {
                    var obj = rdoc.Objects.FindId(id);
                    if (obj != null)
                    {
                        int[] groupIndices = obj.Attributes.GetGroupList();
                        if (groupIndices != null)
                        {
                            foreach (int gi in groupIndices)
                            {
                                var members = rdoc.Groups.GroupMembers(gi);
                                if (members != null)
                                    foreach (var m in members) allTargetIds.Add(m.Id);
                            }
                        }
                    }
                }
                objIds = allTargetIds.ToList();

                // Base point
                var gp = new GetPoint();
                gp.SetCommandPrompt(FENSABEX_GCM_Strings.LBL_GCM_MSG_PROMPT_SOURCE);
                gp.Get();
                if (gp.CommandResult() != Rhino.Commands.Result.Success) return false;

                Point3d basePoint = gp.Point();
                // The view is the one where the base point was picked. Its construction plane
                // gives the axes used for snapping.
                RhinoView activeView = gp.View();
                if (activeView == null)
                {
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_NO_ACTIVE_VIEW);
                    RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_PARA_MOVE_CANCEL);
                    return false;
                }
                Plane activeCPlane = activeView.ActiveViewport.ConstructionPlane();

                double storedDist = session.GetStoredDistance();

                // First-use prompt if no stored distance
                if (storedDist <= 0.0)
                {
                    // The user's ortho setting is saved before being forced on and restored in
                    // finally. This keeps the setting after a cancel, a zero-length pick or an
                    // exception.
                    bool origOrtho = Rhino.ApplicationSettings.ModelAidSettings.Ortho;
                    try
                    {
                        if (!origOrtho)
                            Rhino.ApplicationSettings.ModelAidSettings.Ortho = true;

                        var firstPicker = new FENSABEX_GCM_DistancePicker(basePoint, rdoc);
                        firstPicker.SetCommandPrompt(FENSABEX_GCM_Strings.LBL_GCM_MSG_PROMPT_FIRST_USE);
                        firstPicker.SetBasePoint(basePoint, true);
                        firstPicker.DrawLineFromPoint(basePoint, true);
                        firstPicker.Get();

                        if (firstPicker.CommandResult() != Rhino.Commands.Result.Success)
                            return false;

                        // The distance is the full 3D length from the base point to the picked
                        // point. For example, (0,0,0) to (3,4,0) stores 5. Picking the base point
                        // itself gives 0 and ends the command.
                        storedDist = basePoint.DistanceTo(firstPicker.Point());
                        if (storedDist <= 0.0)
                        {
                            RhinoApp.WriteLine(FENSABEX_GCM_Strings.LBL_GCM_MSG_DISTANCE_ZERO);
                            return false;
                        }
                        session.SaveDistance(storedDist);
                    }
                    finally
                    {
                        if (Rhino.ApplicationSettings.ModelAidSettings.Ortho != origOrtho)
                            Rhino.ApplicationSettings.ModelAidSettings.Ortho = origOrtho;
                    }
                }

                // Force ortho ON globally before entering GetPoint loop
                bool origOrtho2 = Rhino.ApplicationSettings.ModelAidSettings.Ortho;
                try
                {
                    if (!origOrtho2)
                        Rhino.ApplicationSettings.ModelAidSettings.Ortho = true;

                    // GetPoint loop: picking direction shows green line + text dot + live preview
                    var moveGP = new FENSABEX_GCM_GetPoint(objIds, storedDist, isCopy,
                        basePoint, activeCPlane,
                        currentMode, rdoc);
                    moveGP.SetCommandPrompt(FENSABEX_GCM_Strings.LBL_GCM_MSG_PROMPT_TARGET);
                    moveGP.SetBasePoint(basePoint, true);
                    // With AcceptNothing, Enter confirms without clicking. The clicked point's
                    // position is never used, only CurrentTransform from the last draw, which is
                    // still the identity if no draw has run.
                    moveGP.AcceptNothing(true);
                    moveGP.AddOption(FENSABEX_GCM_Strings.LBL_GCM_OPTION_SET_DISTANCE);

                    GetResult getResult;
                    // Choosing the option asks for a new distance and then re-enters the getter.
                    // Any other result ends the loop. A cancelled or zero-length new pick keeps
                    // the old distance.
                    do
                    {
                        getResult = moveGP.Get();

                        if (getResult == GetResult.Option)
                        {
                            bool innerOrigOrtho = Rhino.ApplicationSettings.ModelAidSettings.Ortho;
                            try
                            {
                                if (!innerOrigOrtho)
                                    Rhino.ApplicationSettings.ModelAidSettings.Ortho = true;

                                var newPicker = new FENSABEX_GCM_DistancePicker(basePoint, rdoc);
                                newPicker.SetCommandPrompt(FENSABEX_GCM_Strings.LBL_GCM_MSG_PROMPT_NEW_DISTANCE);
                                newPicker.SetBasePoint(basePoint, true);

                                newPicker.Get();

                                if (newPicker.CommandResult() == Rhino.Commands.Result.Success)
                                {
                                    double newDist = basePoint.DistanceTo(newPicker.Point());
                                    if (newDist > 0.0)
                                    {
                                        session.SaveDistance(newDist);
                                        // The distance is written to both the session and the live
                                        // getter, so the next preview and later commands use it.
                                        moveGP.UpdateDistance(newDist);
                                    }
                                }
                            }
                            finally
                            {
                                if (Rhino.ApplicationSettings.ModelAidSettings.Ortho != innerOrigOrtho)
                                    Rhino.ApplicationSettings.ModelAidSettings.Ortho = innerOrigOrtho;
                            }
                        }
                    }
                    while (getResult == GetResult.Option);

                    if (getResult == GetResult.Nothing || getResult == GetResult.Point)
                    {
                        // One undo record wraps all changes, so a single undo reverts the whole
                        // move or copy. EndUndoRecord sits in finally, so the record is closed
                        // even if an add or transform throws.
                        uint undoSerial = rdoc.BeginUndoRecord(isCopy ? FENSABEX_GCM_EtoHost.LBL_GCM_COMENT_COPY : FENSABEX_GCM_EtoHost.LBL_GCM_COMENT_MOVE);
                        try
                        {
                            if (isCopy)
                            {
                                // Each source group index maps to one new group. Copies of objects
                                // that shared a group end up grouped together, separate from the
                                // originals.
                                var groupMapping = new Dictionary<int, int>();

                                foreach (Guid id in objIds)
                                {
                                    var obj = rdoc.Objects.FindId(id);
                                    if (obj != null && obj.Geometry != null)
                                    {
                                        var newGeom = obj.Geometry.Duplicate();
                                        newGeom.Transform(moveGP.CurrentTransform);

                                        var newAttr = obj.Attributes.Duplicate();
                                        int[] oldGroups = newAttr.GetGroupList();
                                        if (oldGroups != null && oldGroups.Length > 0)
                                        {
                                            // Only the last group in an object's list is remapped,
                                            // and all its other memberships are removed from the
                                            // copy. For example, an object in groups 2 and 5
                                            // yields a copy that belongs only to the new group
                                            // created for 5.
                                            int oldGroupIndex = oldGroups[oldGroups.Length - 1];
                                            if (!groupMapping.ContainsKey(oldGroupIndex))
                                            {
                                                int newGroupIndex = rdoc.Groups.Add();
                                                groupMapping[oldGroupIndex] = newGroupIndex;
                                            }

                                            newAttr.RemoveFromAllGroups();
                                            newAttr.AddToGroup(groupMapping[oldGroupIndex]);
                                        }

                                        rdoc.Objects.Add(newGeom, newAttr);
                                    }
                                }
                            }
                            else
                            {
                                foreach (Guid id in objIds)
                                {
                                    // The third argument deletes the original, so each object is
                                    // replaced by its transformed version instead of being
                                    // duplicated.
                                    rdoc.Objects.Transform(id, moveGP.CurrentTransform, true);
                                }
                            }
                            rdoc.Views.Redraw();
                        }
                        finally
                        {
                            rdoc.EndUndoRecord(undoSerial);
                        }
                        return true;
                    }
                }
                finally
                {
                    // Runs on every exit from the getter, including cancel and exceptions.
                    if (Rhino.ApplicationSettings.ModelAidSettings.Ortho != origOrtho2)
                        Rhino.ApplicationSettings.ModelAidSettings.Ortho = origOrtho2;
                }
                // Reached when the getter ends with any result other than a point or Enter, such
                // as a cancel.
                return false;
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("Move failed", ex.Message);
                FENSABEX_GCM_Config.Hint("check Distance or Preview mode settings");
                return false;
            }
        }
    }
}
