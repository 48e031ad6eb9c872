/*
 * Draws circles around selected block instances, or removes objects from one layer that is looked
 * up by the full path from ql.sc.DT(). RunCommand asks for Add or Delete and dispatches. Add first
 * makes sure the layer exists through EnsureCheckLayer, while Delete only looks the layer up and
 * stops if it is absent. Delete then branches again, removing either every eligible object on the
 * layer or only the picked ones. Each path that edits the document wraps its edits in one undo
 * record closed in a finally block, then redraws and reports a count; exceptions escaping any
 * branch end as Result.Failure in RunCommand.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// Creates circles on the CIB_MODEL_LINE layer at each selected BLOCK base point,
    /// or deletes objects on that layer.
    /// </summary>
    public class FENSABEX_CIB : Command
    {
        public override string EnglishName { get { return "FENSABEX_CIB"; } }

        /// <summary>
        /// Entry point: validates the document, asks for the mode and hands off to the Add or
        /// Delete path, which returns the command result itself.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine("[FENSABEX_CIB] No active document.");
                    return Result.Failure;
                }

                // --- Choose operation mode ---
                GetOption go = new GetOption();
                go.SetCommandPrompt("Choose operation");
                int iAdd = go.AddOption("Add");
                int iDelete = go.AddOption("Delete");
                go.SetDefaultInteger(iAdd);
                // Accepting nothing lets a bare Enter pick the default instead of cancelling the
                // prompt.
                go.AcceptNothing(true);

                GetResult grMode = go.Get();
                if (grMode == GetResult.Cancel)
                {
                    RhinoApp.WriteLine("[FENSABEX_CIB] Operation cancelled.");
                    return Result.Cancel;
                }

                // Enter (GetResult.Nothing) counts as the Add index; otherwise the chosen option
                // index is compared with iDelete, so any result that is neither Cancel nor Delete
                // falls through to Add.
                string sMode = ((grMode == GetResult.Nothing ? iAdd : go.OptionIndex()) == iDelete) ? "Delete" : "Add";

                FENSABEX_CIB_Config.Log("コマンド開始: 操作モード=" + sMode);

                if (sMode == "Delete")
                {
                    return RunCommand_Delete(doc);
                }

                return RunCommand_Add(doc);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] ERROR: " + ex.Message);
                RhinoApp.WriteLine("[FENSABEX_CIB] If this is a layer issue, check: %userappdata%\\McNeel\\Rhinoceros\\8.0\\scripts\\FENSABEX_CIB\\debug.log");
                return Result.Failure;
            }
        }

        /// <summary>
        /// Add mode: create circles on CIB_MODEL_LINE at each selected BLOCK base point.
        /// </summary>
        private static Result RunCommand_Add(RhinoDoc doc)
        {
            // Finds the layer or creates it; a negative index means creation failed and nothing is
            // drawn.
            int iLayer = EnsureCheckLayer(doc);
            if (iLayer < 0)
            {
                RhinoApp.WriteLine(ql.sc.DO());
                return Result.Failure;
            }

            GetObject go = new GetObject();
            go.SetCommandPrompt("Select INSTANCE reference objects (whole objects)");
            go.GeometryFilter = ObjectType.InstanceReference;
            go.GroupSelect = true;
            go.SubObjectSelect = false;

            // A minimum of 1 and a maximum of 0 means at least one object with no upper limit.
            GetResult gr = go.GetMultiple(1, 0);
            if (gr != GetResult.Object)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] No objects selected.");
                return Result.Cancel;
            }

            RhinoView view = doc.Views.ActiveView;
            if (view == null)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] No active view.");
                return Result.Failure;
            }
            // The construction plane is read once, so every circle in this run shares the same
            // orientation.
            Plane constructionPlane = view.ActiveViewport.ConstructionPlane();

            // Debug: CPlane information
            FENSABEX_CIB_Config.Log(string.Format(
                "CPlane Origin=({0}, {1}, {2}) ZAxis=({3}, {4}, {5})",
                constructionPlane.OriginX, constructionPlane.OriginY, constructionPlane.OriginZ,
                constructionPlane.ZAxis.X, constructionPlane.ZAxis.Y, constructionPlane.ZAxis.Z));

            int createdCount = 0;
            // All circles from this run share one undo record, so a single Undo removes the whole
            // batch.
            uint undoRecord = doc.BeginUndoRecord("Create circles at BLOCK base points");

            try
            {
                foreach (ObjRef objRef in go.Objects())
                {
                    InstanceObject instRef = objRef.Object() as InstanceObject;
                    // Skips any picked reference that does not resolve to an instance object.
                    if (instRef == null) continue;

                    // The circle is centred on the instance's insertion point, not on the middle
                    // of its bounding box.
                    Point3d basePointWorld = instRef.InsertionPoint;

                    // Compute bounding box at the instance location
                    BoundingBox bbox = instRef.Geometry.GetBoundingBox(instRef.InstanceXform);
                    if (!bbox.IsValid)
                    {
                        RhinoApp.WriteLine("[FENSABEX_CIB] Warning: Invalid bounding box. Skipped an instance.");
                        continue;
                    }

                    // Radius is a quarter of the box diagonal: for a box from (0,0,0) to (4,3,0)
                    // the diagonal is 5, halved to 2.5, then times 0.5 gives 1.25.
                    double radius = bbox.Min.DistanceTo(bbox.Max) / 2.0 * 0.5;
                    // A box collapsed to a single point gives a radius of zero; such instances are
                    // skipped.
                    if (radius <= 0)
                    {
                        RhinoApp.WriteLine(ql.sc.Dr());
                        continue;
                    }

                    // Uses the construction plane's X and Y axes through the base point, so the
                    // circle lies parallel to the active CPlane rather than to world XY.
                    Plane basePlane = new Plane(basePointWorld, constructionPlane.XAxis, constructionPlane.YAxis);
                    Circle circle = new Circle(basePlane, radius);

                    ObjectAttributes attr = new ObjectAttributes();
                    attr.LayerIndex = iLayer;

                    Guid id = doc.Objects.AddCircle(circle, attr);
                    // Only circles that were actually added are counted in the final report.
                    if (id != Guid.Empty) createdCount++;
                }
            }
            finally
            {
                // Runs even if an add throws, so the undo record is always closed.
                doc.EndUndoRecord(undoRecord);
            }

            doc.Views.Redraw();
            RhinoApp.WriteLine(ql.sc.DS() + createdCount.ToString() + ql.sc.Ds());
            return Result.Success;
        }

        /// <summary>
        /// Delete mode: choose between deleting all objects on the CIB_MODEL_LINE layer
        /// and deleting picked objects on it.
        /// </summary>
        private static Result RunCommand_Delete(RhinoDoc doc)
        {
            // Delete mode does not create the layer; if it is missing there is nothing to delete
            // and the command returns Result.Nothing.
            int iLayer = doc.Layers.FindByFullPath(ql.sc.DT(), -1);
            if (iLayer < 0)
            {
                RhinoApp.WriteLine(ql.sc.Dt());
                return Result.Nothing;
            }

            // --- Choose delete mode ---
            GetOption go = new GetOption();
            go.SetCommandPrompt(ql.sc.DU());
            int iAll = go.AddOption(ql.sc.cJ());
            int iPick = go.AddOption(ql.sc.Du());
            go.SetDefaultInteger(iAll);
            go.AcceptNothing(true);

            GetResult grMode = go.Get();
            if (grMode == GetResult.Cancel)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] Operation cancelled.");
                return Result.Cancel;
            }

            // Enter (Nothing) maps to the all-objects index; only the pick index selects
            // per-object deletion.
            string sMode = ((grMode == GetResult.Nothing ? iAll : go.OptionIndex()) == iPick) ? ql.sc.Du() : ql.sc.cJ();

            if (sMode == ql.sc.cJ())
            {
                return RunCommand_Delete_All(doc, iLayer);
            }

            return RunCommand_Delete_ByPicking(doc, iLayer);
        }

        /// <summary>
        /// Delete all objects on CIB_MODEL_LINE layer.
        /// </summary>
        private static Result RunCommand_Delete_All(RhinoDoc doc, int iLayer)
        {
            // Collect objects on CIB_MODEL_LINE layer
            ObjectEnumeratorSettings settings = new ObjectEnumeratorSettings();
            // LayerIndexFilter matches this exact layer index, so objects on sublayers are not
            // collected.
            settings.LayerIndexFilter = iLayer;
            settings.NormalObjects = true;
            // Locked and hidden objects are left alone; only normal, visible objects are
            // collected.
            settings.LockedObjects = false;
            settings.HiddenObjects = false;
            settings.DeletedObjects = false;

            // IDs are gathered first so deletion happens only after the enumeration has finished.
            List<Guid> lstObjIds = new List<Guid>();
            foreach (RhinoObject rObj in doc.Objects.GetObjectList(settings))
            {
                lstObjIds.Add(rObj.Id);
            }

            if (lstObjIds.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.DV());
                return Result.Nothing;
            }

            // Confirm deletion
            GetOption goConfirm = new GetOption();
            goConfirm.SetCommandPrompt(ql.sc.Dv() + lstObjIds.Count.ToString() + ql.sc.DW());
            // Pressing Enter confirms; the prompt offers no options.
            goConfirm.AcceptNothing(true);

            GetResult gr = goConfirm.Get();
            // Every result other than Enter, including Esc, aborts without deleting anything.
            if (gr != GetResult.Nothing)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] Deletion cancelled.");
                return Result.Cancel;
            }

            // Delete all collected objects
            int deletedCount = 0;
            uint undoRecord = doc.BeginUndoRecord(ql.sc.DX());

            try
            {
                foreach (Guid objId in lstObjIds)
                {
                    // The second argument asks for a quiet delete; only successful deletions are
                    // counted.
                    if (doc.Objects.Delete(objId, true))
                    {
                        deletedCount++;
                    }
                }
            }
            finally
            {
                doc.EndUndoRecord(undoRecord);
            }

            doc.Views.Redraw();
            RhinoApp.WriteLine(ql.sc.Dx() + deletedCount.ToString() + ql.sc.DY());
            return Result.Success;
        }

        /// <summary>
        /// Delete objects by picking individual objects
        /// </summary>
        private static Result RunCommand_Delete_ByPicking(RhinoDoc doc, int iLayer)
        {
            // Define object filter
            Func<RhinoObject, GeometryBase, ComponentIndex, bool> isTargetObject = (rhObj, geometry, componentIndex) =>
            {
                // Check if object exists and belongs to CIB_MODEL_LINE layer
                if (rhObj == null)
                    return false;
                
                // Only objects whose own layer index equals iLayer pass; objects on child layers
                // are not pickable.
                return rhObj.Attributes.LayerIndex == iLayer;
            };

            GetObject go = new GetObject();
            go.SetCommandPrompt("Select objects to delete from CIB_MODEL_LINE layer");
            // The custom filter is applied while picking, so objects on other layers cannot be
            // selected at all.
            go.SetCustomGeometryFilter(new GetObjectGeometryFilter(isTargetObject));
            go.GroupSelect = true;

            GetResult gr = go.GetMultiple(1, 0);
            if (gr != GetResult.Object)
            {
                RhinoApp.WriteLine("[FENSABEX_CIB] No objects selected.");
                return Result.Cancel;
            }

            // Delete selected objects
            int deletedCount = 0;
            uint undoRecord = doc.BeginUndoRecord(ql.sc.Dz());

            try
            {
                foreach (ObjRef objRef in go.Objects())
                {
                    // Each picked reference is deleted inside the single undo record opened above.
                    if (doc.Objects.Delete(objRef, true))
                    {
                        deletedCount++;
                    }
                }
            }
            finally
            {
                doc.EndUndoRecord(undoRecord);
            }

            doc.Views.Redraw();
            RhinoApp.WriteLine(ql.sc.Dx() + deletedCount.ToString() + ql.sc.DY());
            return Result.Success;
        }

        /// <summary>
        /// Ensures the CIB_MODEL_LINE layer exists. Returns its layer index, or -1 on failure.
        /// </summary>
        private static int EnsureCheckLayer(RhinoDoc doc)
        {
            string fullPath = ql.sc.DT();

            int idx = doc.Layers.FindByFullPath(fullPath, -1);
            if (idx >= 0) return idx;

            var layer = new Layer();
            // The whole path string is used as the new layer's name.
            layer.Name = fullPath;
            layer.Color = System.Drawing.Color.FromArgb(255, 0, 0);

            // Keep line type continuous
            var lt = doc.Linetypes.FindName(ql.sc.dA());
            // If the linetype name is not found, the layer keeps its default linetype.
            if (lt != null)
                layer.LinetypeIndex = lt.Index;

            // A negative index from Layers.Add signals failure and is passed on as -1.
            idx = doc.Layers.Add(layer);
            if (idx < 0)
            {
                RhinoApp.WriteLine(ql.sc.da());
                return -1;
            }

            FENSABEX_CIB_Config.Log("Created layer: " + fullPath + " (Index=" + idx.ToString());
            return idx;
        }
    }
}
