/*
 * Temporarily makes every layer and recorded object visible and editable, then puts them back.
 * OpenAll first records each live layer's lock and visibility by layer-table index, and each
 * enumerated object's mode by Id. It then shows and unlocks all layers and sets each non-Normal
 * object to Normal, returning the record. RestoreAll should later receive that snapshot for the
 * same document, and it reapplies only entries that differ from the current state.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    public static class FENSABEX_INVISIBLE_StateHelper
    {
        /// <summary>
        /// Object modes are keyed by object Id, and layer flags by position in the layer table
        /// rather than by layer Id.
        /// </summary>
        public class FENSABEX_INVISIBLE_StateSnapshot
        {
            public Dictionary<Guid, ObjectMode> ObjectModes = new Dictionary<Guid, ObjectMode>();
            public Dictionary<int, bool>        LayerLocked = new Dictionary<int, bool>();
            public Dictionary<int, bool>        LayerVisible = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Normal, locked and hidden objects are enumerated, while lights, grips and reference
        /// objects are left out, so those are never recorded or changed.
        /// </summary>
        private static ObjectEnumeratorSettings DefaultEnum()
        {
            return new ObjectEnumeratorSettings
            {
                NormalObjects = true,
                LockedObjects  = true,
                HiddenObjects  = true,
                IncludeLights  = false,
                IncludeGrips   = false,
                ReferenceObjects = false
            };
        }

        /// <summary>
        /// OpenAll — 硬帶出所有隱藏/鎖定物件與圖層（Unhide All Hard 互動）。
        /// 記錄原始狀態以便後續 RestoreAll。
        /// </summary>
        public static FENSABEX_INVISIBLE_StateSnapshot OpenAll(RhinoDoc rdoc)
        {
            var snap = new FENSABEX_INVISIBLE_StateSnapshot();
            // A null document yields an empty snapshot, which RestoreAll then applies as a no-op.
            if (rdoc == null) return snap;

            // 記錄原始狀態
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var layer = rdoc.Layers[i];
                // Deleted layers get no entry, so RestoreAll never touches them.
                if (layer == null || layer.IsDeleted) continue;
                snap.LayerLocked[i] = layer.IsLocked;
                snap.LayerVisible[i] = layer.IsVisible;
            }

            var objSet = DefaultEnum();
            // Modes are captured before any change below, so the snapshot holds the original
            // states.
            foreach (var obj in rdoc.Objects.GetObjectList(objSet))
            {
                if (obj != null)
                    snap.ObjectModes[obj.Id] = obj.Attributes.Mode;
            }

            // 執行 Unhide All Hard
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var layer = rdoc.Layers[i];
                if (layer == null || layer.IsDeleted) continue;
                if (!layer.IsVisible)
                {
                    layer.IsVisible = true;
                    rdoc.Layers.Modify(layer, i, true);
                }
            }

            // Unlocking runs as a separate pass after all layers are made visible, and Modify is
            // called only for layers that were actually locked.
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var layer = rdoc.Layers[i];
                if (layer == null || layer.IsDeleted) continue;
                if (layer.IsLocked)
                {
                    layer.IsLocked = false;
                    rdoc.Layers.Modify(layer, i, true);
                }
            }

            // The objects are enumerated again with the same settings, so the same set of objects
            // is recorded and normalised.
            foreach (var obj in rdoc.Objects.GetObjectList(objSet))
            {
                if (obj == null) continue;
                if (obj.Attributes.Mode != ObjectMode.Normal)
                {
                    // Attributes are edited on a duplicate and then committed through
                    // ModifyAttributes instead of being changed in place.
                    var attrs = obj.Attributes.Duplicate();
                    attrs.Mode = ObjectMode.Normal;
                    rdoc.Objects.ModifyAttributes(obj, attrs, true);
                }
            }

            return snap;
        }

        /// <summary>
        /// RestoreAll — 還原快取中記錄的物件模式與圖層狀態（Unhide All Normal 邏輯）。
        /// </summary>
        public static void RestoreAll(RhinoDoc rdoc, FENSABEX_INVISIBLE_StateSnapshot snap)
        {
            // A missing document or snapshot leaves everything as it is.
            if (rdoc == null || snap == null) return;

            var objSet = DefaultEnum();
            foreach (var obj in rdoc.Objects.GetObjectList(objSet))
            {
                // Each object gets its own try, so one failing object does not stop the rest from
                // being restored.
                try
                {
                    if (obj == null) continue;
                    // Objects created after OpenAll have no recorded mode and keep their current
                    // one.
                    if (!snap.ObjectModes.ContainsKey(obj.Id)) continue;
                    var target = snap.ObjectModes[obj.Id];
                    if (obj.Attributes.Mode == target) continue;
                    var attrs = obj.Attributes.Duplicate();
                    attrs.Mode = target;
                    rdoc.Objects.ModifyAttributes(obj, attrs, true);
                }
                catch { }
            }

            // Lock flags are restored after object modes and before visibility, and the same
            // per-entry try and skip rules apply to each loop.
            foreach (var kvp in snap.LayerLocked)
            {
                try
                {
                    // The stored index is checked against the current layer count, because the
                    // table may have shrunk since the snapshot and an index past the end would be
                    // out of range.
                    if (kvp.Key < 0 || kvp.Key >= rdoc.Layers.Count) continue;
                    var layer = rdoc.Layers[kvp.Key];
                    if (layer == null || layer.IsDeleted) continue;
                    if (layer.IsLocked == kvp.Value) continue;
                    layer.IsLocked = kvp.Value;
                    rdoc.Layers.Modify(layer, kvp.Key, true);
                }
                catch { }
            }

            // If layers were reordered, an index may now refer to a different layer, which then
            // receives the recorded flag.
            foreach (var kvp in snap.LayerVisible)
            {
                try
                {
                    if (kvp.Key < 0 || kvp.Key >= rdoc.Layers.Count) continue;
                    var layer = rdoc.Layers[kvp.Key];
                    if (layer == null || layer.IsDeleted) continue;
                    if (layer.IsVisible == kvp.Value) continue;
                    layer.IsVisible = kvp.Value;
                    rdoc.Layers.Modify(layer, kvp.Key, true);
                }
                catch { }
            }
        }
    }
}
