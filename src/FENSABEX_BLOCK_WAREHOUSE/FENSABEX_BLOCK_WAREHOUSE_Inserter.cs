/*
 * Brings one named block from another .3dm file into the active Rhino document and places a single
 * instance of it. The source is opened headlessly, and its unit system is read. While it is still
 * open, the block's parts are copied into two parallel lists. Each part's layer is matched by full
 * path, and nested definitions are recreated in the active document. Once the source is disposed,
 * the definition is added with its base point at the origin, and one instance is placed with
 * unit-compensating scale. The instance is then selected and the Move command is run from the
 * origin, and the instance is deleted again if the script reports failure.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Eto.Forms;

namespace VELBEREX
{
    public static class FENSABEX_BLOCK_WAREHOUSE_Inserter
    {
        /// <summary>
        /// Returns true only when the definition is added, the instance is placed and the Move
        /// script returns true. It returns false for a null document, an unreadable source, a
        /// missing block, a name already in use, a failed add, a failed Move, or any exception.
        /// </summary>
        public static bool Insert(RhinoDoc activeDoc, string sourceFile, string blockName)
        {
            if (activeDoc == null)
            {
                FENSABEX_BLOCK_WAREHOUSE_Msg.Error("No active document.");
                FENSABEX_BLOCK_WAREHOUSE_Msg.PurgeReminder();
                return false;
            }

            // Declared outside the try, so the catch can delete an instance that was already added
            // before the exception.
            Guid instObjId = Guid.Empty;

            try
            {
                // PRE-FLIGHT: peek at block via headless; capture geometry for cross-unit merge
                var capturedGeo = new List<GeometryBase>();
                // Parallel to capturedGeo: entry i holds the attributes for part i, and
                // InstanceDefinitions.Add pairs them by position.
                var capturedAttrs = new List<ObjectAttributes>();
                UnitSystem sourceUnits = UnitSystem.None;
                RhinoDoc peekDoc = null;
                try
                {
                    peekDoc = RhinoDoc.OpenHeadless(sourceFile);
                    // Returning from inside this try still runs the finally, so the headless
                    // document is disposed on every exit.
                    if (peekDoc == null) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Cannot open source file: " + sourceFile); FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc); return false; }
                    sourceUnits = peekDoc.ModelUnitSystem;
                    var idef = peekDoc.InstanceDefinitions.Find(blockName);
                    if (idef == null) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Block '" + blockName + "' not found in source file."); FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc); return false; }
                    // Must run while peekDoc is open, because it reads source layers and nested
                    // definitions. Any missing layers and nested definitions are added to the
                    // active document here, before the name check below.
                    CopyParts(activeDoc, peekDoc, idef, "From: " + Path.GetFileName(sourceFile), capturedGeo, capturedAttrs);
                }
                finally { if (peekDoc != null) { try { peekDoc.Dispose(); } catch { } } }
                if (activeDoc.ModelUnitSystem != sourceUnits) { FENSABEX_BLOCK_WAREHOUSE_Msg.Info("Source unit '" + activeDoc.ModelUnitSystem.ToString() + "' differs from block '" + sourceUnits.ToString() + "'. Geometry imported as-is; instance scale compensated."); }

                // An existing definition of this name is left untouched, and no instance is
                // placed.
                if (activeDoc.InstanceDefinitions.Find(blockName) != null) { Eto.Forms.MessageBox.Show("Block '" + blockName + "' already exists in this document.", "Block Library", Eto.Forms.MessageBoxButtons.OK, Eto.Forms.MessageBoxType.Warning, Eto.Forms.MessageBoxDefaultButton.Default); FENSABEX_BLOCK_WAREHOUSE_Msg.Info("Insert cancelled: block '" + blockName + "' already exists in this document."); return false; }
                // The base point is the origin, so parts keep their source coordinates, stored in
                // the source's units.
                var idx = activeDoc.InstanceDefinitions.Add(blockName, "From: " + Path.GetFileName(sourceFile), Point3d.Origin, capturedGeo, capturedAttrs);
                if (idx < 0) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Failed to import block definition from source file."); FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc); return false; }

                // Create the instance object at the origin
                instObjId = activeDoc.Objects.AddInstanceObject(idx, Transform.Scale(Point3d.Origin, RhinoMath.UnitScale(sourceUnits, activeDoc.ModelUnitSystem)));
                // The scale is UnitScale(source, active) about the origin. For example, a
                // millimetre block in a metre document gets 0.001, so geometry kept in millimetres
                // appears at its true size. Guid.Empty means the add failed.
                if (instObjId == Guid.Empty)
                { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Failed to add instance object."); FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc); return false; }

                // Redraw so instance is visible before transform
                activeDoc.Views.Redraw();

                // Run the native Move command with the instance pre-selected.
                var ic = CultureInfo.InvariantCulture;
                // The base point of the move, which is the origin where the instance sits. The
                // command line reads it as x,y,z separated by commas, so the invariant culture
                // stops a comma decimal separator being taken as a coordinate break.
                var fromPt = 0d.ToString(ic) + "," + 0d.ToString(ic) + "," + 0d.ToString(ic);
                // Only the new instance stays selected, so Move acts on it alone and skips object
                // picking.
                activeDoc.Objects.UnselectAll();
                activeDoc.Objects.Select(instObjId);
                // The second argument false keeps the script text out of the command history echo.
                if (!RhinoApp.RunScript("_-Move " + fromPt, false))
                {
                    // Move dialog cancelled or failed — remove the inserted instance
                    try { activeDoc.Objects.Delete(instObjId, true); }
                    catch (Exception exCleanup) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Failed to remove canceled instance: " + exCleanup.Message); }
                    FENSABEX_BLOCK_WAREHOUSE_Msg.Info("Insert canceled.");
                    activeDoc.Views.Redraw();
                    FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc);
                    return false;
                }

                activeDoc.Objects.UnselectAll();
                activeDoc.Views.Redraw();
                FENSABEX_BLOCK_WAREHOUSE_Msg.Info("Block '" + blockName + "' inserted at Origin.");
                FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc);
                return true;
            }
            catch (Exception ex)
            {
                // Removes a half-inserted instance. Errors here are swallowed so the original
                // exception message is still reported.
                if (instObjId != Guid.Empty) { try { activeDoc.Objects.Delete(instObjId, true); } catch { } }
                FENSABEX_BLOCK_WAREHOUSE_Msg.Error("Insert failed: " + ex.Message);
                FENSABEX_BLOCK_WAREHOUSE_Msg.Hint("Inspect the source .3dm file or check command prompt for context.");
                // Each step is wrapped on its own, so a failure while reporting cannot throw out
                // of the catch.
                try { activeDoc.Views.Redraw(); } catch { }
                try { FENSABEX_BLOCK_WAREHOUSE_Msg.AutoPurgeAndReport(activeDoc); } catch { }
                return false;
            }
        }

        // Copies the parts of a source definition for the active document: each part goes on the document's layer of
        // the same full path, and each nested block points at the document's definition of the same name.
        static void CopyParts(RhinoDoc activeDoc, RhinoDoc sourceDoc, InstanceDefinition idef, string description, List<GeometryBase> geo, List<ObjectAttributes> attrs)
        {
            // Walks every object of the definition, including nested instance objects.
            foreach (var ro in idef.GetObjects())
            {
                // Duplicated so the source document's objects are not altered and the copy
                // outlives the disposed source.
                var attr = ro.Attributes.Duplicate();
                // Layer indexes differ between documents, so the source layer is mapped to the
                // active document's layer with the same full path.
                attr.LayerIndex = DocumentLayer(activeDoc, sourceDoc, sourceDoc.Layers[attr.LayerIndex]);
                // A nested instance becomes a reference to the active document's definition of the
                // same name, keeping its own transform. Any other geometry is duplicated.
                geo.Add(ro is InstanceObject nested ? new InstanceReferenceGeometry(DocumentDefinition(activeDoc, sourceDoc, nested.InstanceDefinition, description).Id, nested.InstanceXform) : ro.Geometry.Duplicate());
                attrs.Add(attr);
            }
        }

        // The document's layer of the source layer's full path, added (with its parents) when missing.
        static int DocumentLayer(RhinoDoc activeDoc, RhinoDoc sourceDoc, Layer layer)
        {
            int index = activeDoc.Layers.FindByFullPath(layer.FullPath, -1);
            if (index >= 0) return index;
            var parent = sourceDoc.Layers.FindId(layer.ParentLayerId);
            // Recurses up the parent chain first. For example, if "A::B::C" is missing entirely, A
            // is added at the root, then B under A, then C under B. Only the name and parent are
            // carried over.
            return activeDoc.Layers.Add(new Layer { Name = layer.Name, ParentLayerId = parent == null ? Guid.Empty : activeDoc.Layers[DocumentLayer(activeDoc, sourceDoc, parent)].Id });
        }

        // The document's definition of a nested block's name, brought in from the source when missing.
        static InstanceDefinition DocumentDefinition(RhinoDoc activeDoc, RhinoDoc sourceDoc, InstanceDefinition idef, string description)
        {
            // An existing definition with the same name is reused as it is, even if its parts
            // differ from the source's.
            if (activeDoc.InstanceDefinitions.Find(idef.Name) is InstanceDefinition found) return found;
            var geo = new List<GeometryBase>();
            var attrs = new List<ObjectAttributes>();
            CopyParts(activeDoc, sourceDoc, idef, description, geo, attrs);
            return activeDoc.InstanceDefinitions[activeDoc.InstanceDefinitions.Add(idef.Name, description, Point3d.Origin, geo, attrs)];
        }
    }
}
