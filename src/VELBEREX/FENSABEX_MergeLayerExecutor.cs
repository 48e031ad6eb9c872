/*
 * Merges layers by expanding each chosen root into itself plus all of its sublayers, moving every
 * object on those layers onto the target, then deleting the layers with the deepest paths first.
 * If the target lies inside a merged tree, it is taken out of the set and any of its ancestors in
 * the set are kept rather than deleted. If the current layer is in the set, the current layer
 * switches to the target before anything is deleted. The target and the merged layers are made
 * visible and unlocked before objects move, and the move, delete and failure counts are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.DocObjects;

namespace VELBEREX
{
    /// <summary>
    /// 层合并执行器（FENSABEX_MergeLayer）：把待并入层及其子层上的物体移到目标层，
    /// 然后按 FullPath 长度倒序删除这些层。
    ///   1. 目标层在待并入树中 → 跳过该层及其上级层，不删
    ///   2. 当前层在待并入树中 → 切换当前层到目标层
    /// </summary>
    public static class FENSABEX_MergeLayerExecutor
    {
        /// <summary>主入口。</summary>
        public static void Execute(RhinoDoc doc, int targetLayerIndex, List<int> doomedRootIndices)
        {
            // Collecting into one set means overlapping roots, such as a root that is also a
            // sublayer of another root, are counted only once.
            HashSet<int> doomedTreeIndices = new HashSet<int>();
            foreach (int doomedRootIndex in doomedRootIndices)
            {
                AddTree(doc, doomedRootIndex, doomedTreeIndices);
            }
            HashSet<int> sparedIndices = new HashSet<int>();
            // Example: root A has sublayers A::B and A::C, and the target is A::B. The set {A,
            // A::B, A::C} loses A::B and A is spared. Objects on A and A::C still move, because
            // the spared set only filters deletion; A::C is deleted and A remains as the target's
            // parent.
            if (doomedTreeIndices.Contains(targetLayerIndex))
            {
                doomedTreeIndices.Remove(targetLayerIndex);
                Layer ancestor = doc.Layers.FindIndex(targetLayerIndex);
                // Walks up the parent chain until it reaches a top-level layer (an empty parent
                // id) or a lookup fails.
                while (ancestor != null && ancestor.ParentLayerId != Guid.Empty)
                {
                    ancestor = doc.Layers.FindId(ancestor.ParentLayerId);
                    if (ancestor != null && doomedTreeIndices.Contains(ancestor.Index))
                    {
                        sparedIndices.Add(ancestor.Index);
                    }
                }
                FENSABEX_MergeLog.Skipped(ql.sc.oB());
            }
            if (doomedTreeIndices.Contains(doc.Layers.CurrentLayerIndex))
            {
                doc.Layers.SetCurrentLayerIndex(targetLayerIndex, quiet: true);
                FENSABEX_MergeLog.Switched(ql.sc.ob());
            }
            CleanLayer(doc, targetLayerIndex);
            foreach (int doomedIndex in doomedTreeIndices)
            {
                CleanLayer(doc, doomedIndex);
            }
            int movedCount = 0;
            // Copies the objects into a list first, so the loop walks a fixed list while
            // attributes change.
            foreach (RhinoObject obj in doc.Objects.ToList())
            {
                if (obj == null)
                {
                    continue;
                }
                if (!doomedTreeIndices.Contains(obj.Attributes.LayerIndex))
                {
                    continue;
                }
                ObjectAttributes objAttributes = obj.Attributes.Duplicate();
                objAttributes.LayerIndex = targetLayerIndex;
                doc.Objects.ModifyAttributes(obj, objAttributes, quiet: true);
                // Counts every ModifyAttributes call, whatever it returns.
                movedCount++;
            }
            FENSABEX_MergeLog.Moved(ql.sc.oC() + movedCount + ql.sc.oc());
            // A sublayer's full path contains its parent's path plus a separator, so it is longer
            // and sorts first; every layer is therefore deleted before its ancestors. For example,
            // A::C (4 characters) is deleted before A (1 character).
            List<Layer> sortedDoomed = doomedTreeIndices
                .Select(doc.Layers.FindIndex)
                .Where((Layer lyr) => lyr != null && !lyr.IsDeleted && !sparedIndices.Contains(lyr.Index))
                .OrderByDescending((Layer lyr) => lyr.FullPath.Length)
                .ToList();
            int deletedCount = 0;
            foreach (Layer doomedLayer in sortedDoomed)
            {
                // A failed delete is logged with the layer's path and not counted.
                if (doc.Layers.Delete(doomedLayer.Index, quiet: true))
                {
                    deletedCount++;
                }
                else
                {
                    FENSABEX_MergeLog.Failed(ql.sc.oD() + doomedLayer.FullPath);
                }
            }
            FENSABEX_MergeLog.Deleted(ql.sc.od() + deletedCount + ql.sc.oE());
        }

        /// <summary>
        /// Recursive; at each level it scans every layer for children whose parent id matches.
        /// Missing or deleted layers add nothing.
        /// </summary>
        private static void AddTree(RhinoDoc doc, int layerIndex, HashSet<int> result)
        {
            Layer root = doc.Layers.FindIndex(layerIndex);
            if (root == null || root.IsDeleted)
            {
                return;
            }
            result.Add(layerIndex);
            foreach (Layer child in doc.Layers.Where(
                (Layer lyr) => lyr != null && !lyr.IsDeleted && lyr.ParentLayerId == root.Id).ToList())
            {
                AddTree(doc, child.Index, result);
            }
        }

        /// <summary>显示并解锁层。</summary>
        private static void CleanLayer(RhinoDoc doc, int layerIndex)
        {
            Layer layer = doc.Layers.FindIndex(layerIndex);
            if (layer == null || layer.IsDeleted)
            {
                return;
            }
            // Changes only the flags that differ, so visible and unlocked layers are left
            // untouched.
            if (!layer.IsVisible)
            {
                layer.IsVisible = true;
            }
            if (layer.IsLocked)
            {
                layer.IsLocked = false;
            }
        }
    }
}
