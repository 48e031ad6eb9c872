/*
 * Temporarily opens a Rhino document and then puts it back. OpenAll first records the lock and
 * visibility state of every live layer and the mode of every selectable object. It then shows and
 * unlocks the layers and sets the objects to Normal, and returns the record. RestoreAll takes that
 * record and writes back only the values that differ. Calls must be paired in that order on the
 * same document. Layers are matched by index and objects by Id.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace VELBEREX
{
    public static class FENSABEX_LOCK_StateHelper
    {
        // Only include objects the user would normally select — not reference, not grips, not lights.
        private static ObjectEnumeratorSettings AppObjectsSettings()
        {
            // A new settings object is built for each enumeration, so OpenAll and RestoreAll
            // always walk the same filtered set of objects.
            return new ObjectEnumeratorSettings
            {
                NormalObjects    = true,
                LockedObjects    = true,
                HiddenObjects    = true,
                IncludeLights    = false,
                IncludeGrips     = false,
                ReferenceObjects = false
            };
        }

        public static FENSABEX_LOCK_StateSnapshot OpenAll(Rhino.RhinoDoc rdoc)
        {
            FENSABEX_LOCK_StateSnapshot snap = new FENSABEX_LOCK_StateSnapshot();

            // A null document yields an empty snapshot, and RestoreAll on an empty snapshot
            // changes nothing.
            if (rdoc == null) return snap;

            // --- Snapshot layers first (before any modification).
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                Layer layer = rdoc.Layers[i];
                if (layer == null || layer.IsDeleted)
                    continue;

                // The record is keyed by table index, so RestoreAll relies on each layer keeping
                // the same index in between. Deleted layers are not recorded and are never
                // touched.
                snap.LayerLocked[i]  = layer.IsLocked;
                snap.LayerVisible[i] = layer.IsVisible;
            }

            var settings = AppObjectsSettings();

            // --- Snapshot objects using the clean enumerator.
            foreach (RhinoObject obj in rdoc.Objects.GetObjectList(settings))
            {
                if (obj == null) continue;
                // This is recorded before any layer is changed, so Hidden or Locked modes are
                // captured as they were. Objects added later have no entry and are left alone on
                // restore.
                snap.ObjectModes[obj.Id] = obj.Attributes.Mode;
            }

            // --- Open layers BEFORE touching objects (guard 1: show layer first).
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                Layer layer = rdoc.Layers[i];
                if (layer == null || layer.IsDeleted) continue;
                // Visibility and locking are cleared in separate passes. Each Modify call is quiet
                // and changes only the one property that was off, so layers that were already open
                // are not rewritten.
                if (!layer.IsVisible)
                {
                    layer.IsVisible = true;
                    rdoc.Layers.Modify(layer, i, true);
                }
            }
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                Layer layer = rdoc.Layers[i];
                if (layer == null || layer.IsDeleted) continue;
                if (layer.IsLocked)
                {
                    layer.IsLocked = false;
                    rdoc.Layers.Modify(layer, i, true);
                }
            }

            // --- Open app objects (guard 2: enumerator already filtered).
            foreach (RhinoObject obj in rdoc.Objects.GetObjectList(settings))
            {
                if (obj == null) continue;
                // Any Hidden or Locked object is set to Normal through a duplicated attribute set,
                // because attributes are changed by passing a modified copy to ModifyAttributes.
                if (obj.Attributes.Mode != ObjectMode.Normal)
                {
                    ObjectAttributes attr = obj.Attributes.Duplicate();
                    attr.Mode = ObjectMode.Normal;
                    rdoc.Objects.ModifyAttributes(obj, attr, true);
                }
            }

            return snap;
        }

        /// <summary>
        /// Runs in the reverse order of OpenAll. Object modes are written back while every layer is
        /// still shown and unlocked, then locks, then visibility. For example, a layer recorded as
        /// hidden and locked is re-locked in pass 2 and hidden again in pass 3.
        /// </summary>
        public static void RestoreAll(Rhino.RhinoDoc rdoc, FENSABEX_LOCK_StateSnapshot snap)
        {
            if (rdoc == null || snap == null) return;

            var settings = AppObjectsSettings();

            // Pass 1: restore object modes
            foreach (RhinoObject obj in rdoc.Objects.GetObjectList(settings))
            {
                // Each item has its own try block, so one failure skips only that object or layer
                // and the remaining passes still run.
                try
                {
                    if (obj == null) continue;
                    // Objects that were not recorded, such as ones created after OpenAll, keep
                    // whatever mode they have now.
                    if (!snap.ObjectModes.ContainsKey(obj.Id)) continue;
                    ObjectMode origMode = snap.ObjectModes[obj.Id];
                    if (obj.Attributes.Mode == origMode) continue;

                    ObjectAttributes attr = obj.Attributes.Duplicate();
                    attr.Mode = origMode;
                    rdoc.Objects.ModifyAttributes(obj, attr, true);
                }
                catch { /* never crash Rhino finally{} */ }
            }

            // Pass 2: restore layer locked state
            foreach (var kvp in snap.LayerLocked)
            {
                try
                {
                    // Recorded indexes that are no longer in the layer table are skipped rather
                    // than used to index the table.
                    if (kvp.Key < 0 || kvp.Key >= rdoc.Layers.Count) continue;
                    Layer layer = rdoc.Layers[kvp.Key];
                    if (layer == null || layer.IsDeleted) continue;
                    if (layer.IsLocked == kvp.Value) continue;
                    layer.IsLocked = kvp.Value;
                    rdoc.Layers.Modify(layer, kvp.Key, true);
                }
                catch { /* never crash Rhino finally{} */ }
            }

            // Pass 3: restore layer visibility
            foreach (var kvp in snap.LayerVisible)
            {
                try
                {
                    if (kvp.Key < 0 || kvp.Key >= rdoc.Layers.Count) continue;
                    Layer layer = rdoc.Layers[kvp.Key];
                    if (layer == null || layer.IsDeleted) continue;
                    if (layer.IsVisible == kvp.Value) continue;
                    layer.IsVisible = kvp.Value;
                    rdoc.Layers.Modify(layer, kvp.Key, true);
                }
                catch { /* never crash Rhino finally{} */ }
            }
        }

        /// <summary>
        /// Holds the state from before OpenAll. Object modes are keyed by object Id; lock and
        /// visibility flags are keyed by layer table index.
        /// </summary>
        public class FENSABEX_LOCK_StateSnapshot
        {
            public Dictionary<Guid, ObjectMode> ObjectModes = new Dictionary<Guid, ObjectMode>();
            public Dictionary<int, bool>        LayerLocked  = new Dictionary<int, bool>();
            public Dictionary<int, bool>        LayerVisible = new Dictionary<int, bool>();
        }
    }
}
