/*
 * Merges dimension styles in a Rhino document in three stages: annotations using any source style
 * are repointed to the target, the sources are deleted, then unnamed, unused, unprotected styles
 * are swept. References move before deletion so no annotation is left pointing at a deleted
 * source.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELBEREX
{
    public static class FENSABEX_MergeDimStyleExecutor
    {
        public static void Execute(RhinoDoc doc, Guid targetId, List<Guid> doomedIds)
        {
            // Copying into a set drops duplicate Ids and leaves the caller's list untouched.
            var doomedSet = new HashSet<Guid>(doomedIds);

            // 硬保护 #1：doomedSet 含 target → 剔除
            if (doomedSet.Contains(targetId)) doomedSet.Remove(targetId);

            // A missing target stops the whole merge before any object or style is changed.
            if (doc.DimStyles.FindId(targetId) == null)
            {
                RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Target no longer exists: " + targetId);
                RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Nothing was changed.");
                return;
            }

            // 硬保护 #2：已不存在或受保护的 source → 剔除
            var conflictSources = new List<Guid>();
            // Missing or protected sources are collected first and removed afterwards, because a
            // HashSet cannot be changed while it is being enumerated.
            foreach (var sid in doomedSet)
            {
                var ds = doc.DimStyles.FindId(sid);
                if (ds == null) { conflictSources.Add(sid); continue; }
                if (FENSABEX_MergeDimStyleHelper.IsProtected(ds)) conflictSources.Add(sid);
            }
            foreach (var cs in conflictSources) doomedSet.Remove(cs);

            // Step A: 全量扫描重引用
            if (doomedSet.Count > 0)
            {
                // Hidden annotations are included so they are repointed too; the ToList snapshot
                // is taken before any object is committed.
                var allObjs = doc.Objects.GetObjectList(new ObjectEnumeratorSettings { ObjectTypeFilter = ObjectType.Annotation, HiddenObjects = true }).ToList();
                foreach (var obj in allObjs)
                {
                    try
                    {
                        if (!(obj is AnnotationObjectBase ao)) continue;
                        if (!(ao.Geometry is AnnotationBase ag)) continue;
                        // Only annotations using one of the remaining sources are changed; a
                        // failure on one object is logged and the loop continues.
                        if (!doomedSet.Contains(ag.DimensionStyleId)) continue;
                        ag.DimensionStyleId = targetId;
                        if (!ao.CommitChanges())
                            RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Failed to commit reference change for object " + obj.Id);
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Reference change failed for object " + obj.Id + ": " + ex.Message);
                    }
                }
            }

            // Step B: 删除剩余 doomed（按 Index 从大到小）
            if (doomedSet.Count > 0)
            {
                // Styles are looked up again by Id; the name is kept only for the log messages.
                var toDelete = new List<(int index, string name)>();
                foreach (var sid in doomedSet)
                {
                    var ds = doc.DimStyles.FindId(sid);
                    if (ds == null || ds.IsDeleted) continue;
                    toDelete.Add((ds.Index, ds.Name));
                }
                // Highest index first, e.g. 12, 7, 3, so if a delete shifts later entries, the
                // indices still waiting, all lower, are unaffected.
                toDelete.Sort((a, b) => b.index.CompareTo(a.index));
                foreach (var td in toDelete)
                {
                    try
                    {
                        if (!doc.DimStyles.Delete(td.index, true))
                        {
                            RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Failed to delete style: " + td.name);
                            RhinoApp.WriteLine("    (Microsoft SDK may consider it still in use)");
                        }
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Delete style failed: " + td.name + "; " + ex.Message);
                    }
                }
            }

            // Step C: 扫尾空名
            var usedIds = FENSABEX_MergeDimStyleHelper.CollectUsedStyleIds(doc);
            // Runs even when no source remained, so a call can still delete unnamed styles that no
            // object uses.
            var orphanSweep = new List<int>();
            for (int i = 0; i < doc.DimStyles.Count; i++)
            {
                var ds = doc.DimStyles[i];
                if (ds == null || ds.IsDeleted) continue;
                if (!string.IsNullOrEmpty(ds.Name)) continue;
                if (FENSABEX_MergeDimStyleHelper.IsProtected(ds)) continue;
                if (usedIds.Contains(ds.Id)) continue;
                orphanSweep.Add(i);
            }
            // Deleted from the highest index down, as in the source deletion above.
            orphanSweep.Sort((a, b) => b.CompareTo(a));
            foreach (var idx in orphanSweep)
            {
                try
                {
                    if (!doc.DimStyles.Delete(idx, true))
                        RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Orphan sweep failed at index: " + idx);
                }
                catch (Exception ex)
                {
                    RhinoApp.WriteLine("[FENSABEX_MergeDimStyleExecutor] Orphan sweep failed at index: " + idx + "; " + ex.Message);
                }
            }
        }
    }
}
