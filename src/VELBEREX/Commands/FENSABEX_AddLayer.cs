using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public static class FENSABEX_AddLayerExecutor
    {
        /// <summary>
        /// Adds the prefix and suffix to the top-level layers holding the selected objects. If the
        /// new name already exists among the layer's siblings, the layer's whole subtree is merged
        /// into that sibling. Otherwise the layer is renamed.
        /// </summary>
        public static void Execute(RhinoDoc doc, List<RhinoObject> selectedObjects, string prefix, string suffix)
        {
            prefix = prefix ?? string.Empty;
            suffix = suffix ?? string.Empty;
            // The set ensures that many objects under one top-level layer cause that layer to be
            // handled once.
            HashSet<int> sourceLayerIndices = new HashSet<int>();
            foreach (RhinoObject o in selectedObjects)
            {
                if (o == null)
                {
                    continue;
                }
                int idx = TopmostLayerIndex(doc, o.Attributes.LayerIndex);
                if (idx >= 0)
                {
                    sourceLayerIndices.Add(idx);
                }
            }
            if (sourceLayerIndices.Count == 0)
            {
                FENSABEX_AddLayer_Log.NoLayers(ql.sc.mo());
                return;
            }
            FENSABEX_AddLayer_Log.Summary(string.Format(ql.sc.mP(), selectedObjects.Count, sourceLayerIndices.Count));
            List<Tuple<int, string, string>> renameCandidates = new List<Tuple<int, string, string>>();
            List<Tuple<int, int, string, string>> mergeCandidates = new List<Tuple<int, int, string, string>>();
            List<string> skippedAlreadyMatching = new List<string>();
            List<Tuple<string, string>> skippedOther = new List<Tuple<string, string>>();
            foreach (int srcIndex in sourceLayerIndices)
            {
                Layer l = doc.Layers.FindIndex(srcIndex);
                if (l == null || l.IsDeleted)
                {
                    continue;
                }
                // Layer index 0 is never renamed. It also serves as the current layer to fall back
                // on before merging.
                if (srcIndex == 0)
                {
                    skippedOther.Add(new Tuple<string, string>(l.Name, ql.sc.mp()));
                    continue;
                }
                if (l.IsReference)
                {
                    skippedOther.Add(new Tuple<string, string>(l.Name, ql.sc.mQ()));
                    continue;
                }
                string currentShort = l.Name;
                bool alreadyHasPrefix = string.IsNullOrEmpty(prefix) || currentShort.StartsWith(prefix);
                bool alreadyHasSuffix = string.IsNullOrEmpty(suffix) || currentShort.EndsWith(suffix);
                if (alreadyHasPrefix && alreadyHasSuffix)
                {
                    skippedAlreadyMatching.Add(currentShort);
                    continue;
                }
                string core = currentShort;
                // An empty prefix or suffix never counts as missing, because StartsWith and
                // EndsWith return true for an empty string. With prefix "A_" and suffix "_B",
                // "A_Wall" becomes "A_Wall_B".
                bool needsPrefix = !currentShort.StartsWith(prefix);
                bool needsSuffix = !currentShort.EndsWith(suffix);
                string effectivePrefix = needsPrefix ? prefix : ql.sc.J();
                string effectiveSuffix = needsSuffix ? suffix : ql.sc.J();
                string newShortName = effectivePrefix + core + effectiveSuffix;
                int existingLayerIndex = FindLayerIndexInLayer(doc, l.ParentLayerId, newShortName);
                // A sibling with the new name, matched ordinally, turns the rename into a merge.
                if (existingLayerIndex >= 0 && existingLayerIndex != srcIndex)
                {
                    mergeCandidates.Add(new Tuple<int, int, string, string>(srcIndex, existingLayerIndex, currentShort, newShortName));
                }
                else
                {
                    renameCandidates.Add(new Tuple<int, string, string>(srcIndex, currentShort, newShortName));
                }
            }
            int originalCurrentLayerIndex = doc.Layers.CurrentLayerIndex;
            // Merging deletes the source layers. If the current layer is a source or sits beneath
            // one, current moves to layer 0 first. Renames delete nothing, so they are not
            // checked.
            if (mergeCandidates.Any((Tuple<int, int, string, string> m) => m.Item1 == originalCurrentLayerIndex) || IsAncestorOf(doc, originalCurrentLayerIndex, mergeCandidates.Select((Tuple<int, int, string, string> m) => m.Item1)))
            {
                doc.Layers.SetCurrentLayerIndex(0, quiet: true);
                FENSABEX_AddLayer_Log.CurrentLayerReset(ql.sc.mq());
            }
            int renamedCount = 0;
            foreach (Tuple<int, string, string> item in renameCandidates)
            {
                int srcIndex = item.Item1;
                string oldName = item.Item2;
                string newName = item.Item3;
                Layer l = doc.Layers.FindIndex(srcIndex);
                if (l == null || l.IsDeleted)
                {
                    continue;
                }
                try
                {
                    // Children are unlocked and shown too before the rename.
                    UnlockAndShowLayerAndChildren(doc, srcIndex);
                    l.Name = newName;
                    renamedCount++;
                    FENSABEX_AddLayer_Log.Renamed(string.Format(ql.sc.mR(), oldName, newName));
                }
                catch (Exception ex)
                {
                    FENSABEX_AddLayer_Log.RenameFailed(string.Format(ql.sc.mr(), oldName, ex.Message));
                }
            }
            int mergedCount = 0;
            foreach (Tuple<int, int, string, string> item2 in mergeCandidates)
            {
                int srcIndex = item2.Item1;
                int targetIndex = item2.Item2;
                string oldName = item2.Item3;
                string newName = item2.Item4;
                // Each merge fails on its own. An error is logged, and the remaining merges still
                // run.
                try
                {
                    int moved = MergeLayerSubtreeInto(doc, srcIndex, targetIndex);
                    mergedCount++;
                    FENSABEX_AddLayer_Log.Merged(string.Format(ql.sc.mS(), oldName, newName, moved));
                }
                catch (Exception ex2)
                {
                    FENSABEX_AddLayer_Log.MergeFailed(string.Format(ql.sc.ms(), oldName, ex2.Message));
                }
            }
            if (renamedCount > 0)
            {
                FENSABEX_AddLayer_Log.RenamedTotal(string.Format(ql.sc.mT(), renamedCount));
            }
            if (mergedCount > 0)
            {
                FENSABEX_AddLayer_Log.MergedTotal(string.Format(ql.sc.mt(), mergedCount));
            }
            if (skippedAlreadyMatching.Count > 0)
            {
                FENSABEX_AddLayer_Log.SkippedMatching(string.Format(ql.sc.mU(), skippedAlreadyMatching.Count));
            }
            if (skippedOther.Count > 0)
            {
                FENSABEX_AddLayer_Log.SkippedOther(string.Format(ql.sc.mu(), skippedOther.Count));
                foreach (Tuple<string, string> s in skippedOther)
                {
                    FENSABEX_AddLayer_Log.SkippedItem(string.Format(ql.sc.mV(), s.Item1, s.Item2));
                }
            }
        }

        /// <summary>
        /// Walks up the parents to the top-level layer. It stops at a missing or deleted parent and
        /// returns the highest layer reached. It returns -1 if the start layer is missing or
        /// deleted.
        /// </summary>
        private static int TopmostLayerIndex(RhinoDoc doc, int startIndex)
        {
            Layer l = doc.Layers.FindIndex(startIndex);
            if (l == null || l.IsDeleted)
            {
                return -1;
            }
            while (l.ParentLayerId != Guid.Empty)
            {
                Layer parent = doc.Layers.FindId(l.ParentLayerId);
                if (parent == null || parent.IsDeleted)
                {
                    break;
                }
                l = parent;
            }
            return l.Index;
        }

        /// <summary>
        /// Returns the first live layer with this exact, case-sensitive name directly under
        /// parentId, or -1.
        /// </summary>
        private static int FindLayerIndexInLayer(RhinoDoc doc, Guid parentId, string name)
        {
            foreach (Layer l in doc.Layers)
            {
                if (l == null || l.IsDeleted)
                {
                    continue;
                }
                if (!(l.ParentLayerId != parentId) && string.Equals(l.Name, name, StringComparison.Ordinal))
                {
                    return l.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks upward starting from ancestorCandidate itself, so the candidate counts as its own
        /// ancestor.
        /// </summary>
        private static bool IsAncestorOf(RhinoDoc doc, int ancestorCandidate, IEnumerable<int> descendants)
        {
            HashSet<int> candidates = new HashSet<int>(descendants);
            Layer current = doc.Layers.FindIndex(ancestorCandidate);
            while (current != null && !current.IsDeleted)
            {
                if (candidates.Contains(current.Index))
                {
                    return true;
                }
                if (current.ParentLayerId == Guid.Empty)
                {
                    break;
                }
                current = doc.Layers.FindId(current.ParentLayerId);
            }
            return false;
        }

        /// <summary>
        /// Recursive. Each level scans every layer in the document to find its children.
        /// </summary>
        private static void UnlockAndShowLayerAndChildren(RhinoDoc doc, int layerIndex)
        {
            Layer l = doc.Layers.FindIndex(layerIndex);
            if (l == null || l.IsDeleted)
            {
                return;
            }
            if (!l.IsVisible)
            {
                l.IsVisible = true;
            }
            if (l.IsLocked)
            {
                l.IsLocked = false;
            }
            foreach (Layer child in doc.Layers)
            {
                if (child != null && !child.IsDeleted && !(child.ParentLayerId != l.Id))
                {
                    UnlockAndShowLayerAndChildren(doc, child.Index);
                }
            }
        }

        private static int MergeLayerSubtreeInto(RhinoDoc doc, int sourceLayerIndex, int targetLayerIndex)
        {
            HashSet<int> subtree = new HashSet<int>();
            CollectSubtreeLayerIndices(doc, sourceLayerIndex, subtree);
            // Merging a subtree into one of its own layers would delete the target, so it is
            // refused and reports 0 objects moved.
            if (subtree.Contains(targetLayerIndex))
            {
                FENSABEX_AddLayer_Log.MergeBlocked(ql.sc.mv());
                return 0;
            }
            // The target and every source layer are unlocked and shown before objects are moved
            // and layers deleted.
            UnlockAndShowLayerAndChildren(doc, targetLayerIndex);
            foreach (int idx in subtree)
            {
                UnlockAndShowLayerAndChildren(doc, idx);
            }
            int moved = 0;
            // ToList takes a snapshot, so attributes can be modified while the loop runs.
            foreach (RhinoObject o in doc.Objects.ToList())
            {
                if (o != null && subtree.Contains(o.Attributes.LayerIndex))
                {
                    ObjectAttributes attrs = o.Attributes.Duplicate();
                    attrs.LayerIndex = targetLayerIndex;
                    doc.Objects.ModifyAttributes(o, attrs, quiet: true);
                    moved++;
                }
            }
            // The longest full path comes first, so children are deleted before their parents.
            IEnumerable<Layer> sources = from idx in subtree
                select doc.Layers.FindIndex(idx) into l
                where l != null && !l.IsDeleted
                orderby l.FullPath.Length descending
                select l;
            foreach (Layer source in sources.ToList())
            {
                doc.Layers.Delete(source.Index, quiet: true);
            }
            return moved;
        }

        /// <summary>
        /// Adds rootIndex and all its live descendants. Nothing is added if the root is missing or
        /// deleted.
        /// </summary>
        private static void CollectSubtreeLayerIndices(RhinoDoc doc, int rootIndex, HashSet<int> result)
        {
            Layer root = doc.Layers.FindIndex(rootIndex);
            if (root != null && !root.IsDeleted)
            {
                result.Add(rootIndex);
                foreach (Layer child in doc.Layers.Where((Layer l) => l != null && !l.IsDeleted && l.ParentLayerId == root.Id).ToList())
                {
                    CollectSubtreeLayerIndices(doc, child.Index, result);
                }
            }
        }
    }
}
