/*
 * Selects objects that resemble a sample. The user chooses one of four search modes, picks a
 * sample object, then picks a search set, and the matching objects in that set are selected.
 * FENSABEX_FT_Run asks for the mode and hands off to SearchByLike, SearchByType, SearchByLayer or
 * SearchByProperty, all inside one undo record. Each search clears the current selection only
 * after both picks succeed. It then filters the set with FENSABEX_FT_IsSelectable and compares by
 * geometry category, block definition name, layer index or effective RGB colour. A grouped sample
 * makes the LIKE search select whole groups, and makes the other three searches stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    // FT 코어 - FIND시리즈 검색 실행
    public static class FENSABEX_FT_Core
    {
        //  메인진입
        public static Rhino.Commands.Result FENSABEX_FT_Run(RhinoDoc rdoc)
        {
            // The undo record opens before any prompt and is closed in the finally block, so every
            // return path and any exception still ends it. Selection changes made by the searches
            // fall inside it.
            uint undoRecord = rdoc.BeginUndoRecord(FENSABEX_FT_Config.CMD_FT);
            try
            {
                GetOption opt = new GetOption();
                opt.SetCommandPrompt(FENSABEX_FT_Config.PROMPT);

                // AddOption returns the index each option receives, and these indexes are compared
                // with OptionIndex below. The order of the adds therefore does not need to match
                // the order of the dispatch.
                int idxLike     = opt.AddOption(FENSABEX_FT_Config.OPT_LIKE);
                int idxType     = opt.AddOption(FENSABEX_FT_Config.OPT_TYPE);
                int idxLayer    = opt.AddOption(FENSABEX_FT_Config.OPT_LAYER);
                int idxProperty = opt.AddOption(FENSABEX_FT_Config.OPT_PROPERTY);

                // With AcceptNothing on, pressing Enter yields GetResult.Nothing, which is handled
                // the same way as Escape.
                opt.AcceptNothing(true);
                GetResult gr = opt.Get();
                if (gr == GetResult.Nothing || gr == GetResult.Cancel)
                {
                    FENSABEX_FT_Config.FENSABEX_FT_Info("Canceled.");
                    return Rhino.Commands.Result.Cancel;
                }

                // Any result other than a clicked option ends the command without searching.
                if (gr != GetResult.Option)
                {
                    FENSABEX_FT_Config.FENSABEX_FT_Info("Choose a search type.");
                    return Rhino.Commands.Result.Cancel;
                }

                int idx = opt.OptionIndex();
                Rhino.Commands.Result res;

                if (idx == idxLike)          res = SearchByLike(rdoc);
                else if (idx == idxType)     res = SearchByType(rdoc);
                else if (idx == idxLayer)    res = SearchByLayer(rdoc);
                else if (idx == idxProperty) res = SearchByProperty(rdoc);
                else
                {
                    // Reached only if OptionIndex returns an index that none of the four AddOption
                    // calls produced.
                    FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, FENSABEX_FT_Config.MSG_FT_NoType);
                    res = Rhino.Commands.Result.Failure;
                }

                // Redraw runs after every dispatched search, including cancelled ones, so
                // selection changes become visible. It is skipped when an exception is thrown.
                rdoc.Views.Redraw();
                return res;
            }
            catch (Exception ex)
            {
                // An exception from any prompt or search is reported with a retry hint instead of
                // propagating. The undo record is still closed by finally.
                FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, ex.Message);
                FENSABEX_FT_Config.FENSABEX_FT_Hint(FENSABEX_FT_Config.HINT_FT_Retry);
                return Rhino.Commands.Result.Failure;
            }
            finally
            {
                rdoc.EndUndoRecord(undoRecord);
            }
        }

        /// <summary>
        /// Decides whether an object may become a search result. It must exist and not be deleted,
        /// be neither hidden nor locked, sit on a visible and unlocked layer, and belong to no
        /// group. Because grouped objects are rejected here, the searches that use this check never
        /// select them, even when they are in the search set.
        /// </summary>
        public static bool FENSABEX_FT_IsSelectable(RhinoObject ro, RhinoDoc rdoc)
        {
            if (ro == null || ro.IsDeleted)                return false;
            if (ro.Attributes.Mode == ObjectMode.Hidden)   return false;
            if (ro.Attributes.Mode == ObjectMode.Locked)   return false;

            // The layer is looked up by the object's LayerIndex, and a null layer rejects the
            // object.
            Layer ly = rdoc.Layers[ro.Attributes.LayerIndex];
            if (ly == null)        return false;
            if (!ly.IsVisible)     return false;
            if (ly.IsLocked)       return false;
            if (FENSABEX_FT_IsGroupMember(ro)) return false;
            return true;
        }

        /// <summary>
        /// True when the object lists at least one group index. A null object, or a null or empty
        /// group list, counts as ungrouped.
        /// </summary>
        public static bool FENSABEX_FT_IsGroupMember(RhinoObject ro)
        {
            if (ro == null) return false;
            int[] grps = ro.Attributes.GetGroupList();
            return grps != null && grps.Length > 0;
        }

        //  LIKE / TYPE / LAYER / PROPERTY
        private static void FENSABEX_FT_EmitGroupBlock(string cmd)
        {
            // Reports that a grouped sample was given. It then builds a hint from the option name,
            // once as passed and once lowercased, and adds a second fixed hint.
            FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, FENSABEX_FT_Config.MSG_FT_GroupedInput);
            FENSABEX_FT_Config.FENSABEX_FT_Hint(cmd + FENSABEX_FT_Config.HINT_FT_UngroupSep + cmd.ToLower() + FENSABEX_FT_Config.HINT_FT_GroupCore);
            FENSABEX_FT_Config.FENSABEX_FT_Hint(FENSABEX_FT_Config.HINT_FT_ExistingSearchLive);
        }

        /// <summary>
        /// Asks for a single sample object. Preselection is accepted, so an object already selected
        /// can serve as the sample without a new click. Any result other than success returns null,
        /// which callers turn into Result.Cancel, and only the first picked object is returned.
        /// </summary>
        private static RhinoObject FENSABEX_FT_GetPickedObject(RhinoDoc rdoc, string prompt)
        {
            GetObject go = new GetObject();
            go.SetCommandPrompt(prompt);
            go.SubObjectSelect = false;
            go.EnablePreSelect(true, true);
            go.Get();
            if (go.CommandResult() != Rhino.Commands.Result.Success)
            {
                FENSABEX_FT_Config.FENSABEX_FT_Info("Nothing selected.");
                return null;
            }
            return go.Object(0).Object();
        }

        private static RhinoObject[] FENSABEX_FT_GetSearchSet(RhinoDoc rdoc, string prompt)
        {
            GetObject go = new GetObject();
            go.SetCommandPrompt(prompt);
            go.SubObjectSelect = false;
            // Preselection is off and objects already selected are not cleared on entry, so the
            // set has to be picked after this prompt.
            go.EnablePreSelect(false, true);
            go.EnableClearObjectsOnEntry(false);
            go.AcceptNothing(false);

            // GetMultiple(1, 0) requires at least one object and puts no upper limit on the count.
            GetResult r = go.GetMultiple(1, 0);
            // Cancel, Enter or any other non-object result returns null rather than an empty
            // array.
            if (r != GetResult.Object)
            {
                FENSABEX_FT_Config.FENSABEX_FT_Info("Nothing selected.");
                return null;
            }

            int n = go.ObjectCount;
            RhinoObject[] arr = new RhinoObject[n];
            for (int i = 0; i < n; i++)
                arr[i] = go.Object(i).Object();
            return arr;
        }

        /// <summary>
        /// Finds objects in the same category as the sample. For an ungrouped sample, each
        /// selectable object whose FENSABEX_FT_Categorize result equals the sample's is selected.
        /// Brep and Extrusion share one category, so either one matches the other.
        /// </summary>
        private static Rhino.Commands.Result SearchByLike(RhinoDoc rdoc)
        {
            RhinoObject picked = FENSABEX_FT_GetPickedObject(rdoc, FENSABEX_FT_Config.PROMPT_PickSample);
            if (picked == null) return Rhino.Commands.Result.Cancel;

            // 샘플이 그룹원이면 그룹 단위로 찾습니다.
            bool groupLike = FENSABEX_FT_IsGroupMember(picked);
            // A grouped sample gets CAT_GROUP here. The group branch does not compare categories,
            // so samCat is only used on the ungrouped path.
            string samCat = groupLike ? FENSABEX_FT_Config.CAT_GROUP : FENSABEX_FT_Categorize(picked);

            RhinoObject[] arr = FENSABEX_FT_GetSearchSet(rdoc, FENSABEX_FT_Config.PROMPT_PickTarget);
            if (arr == null) return Rhino.Commands.Result.Cancel;

            // The previous selection is cleared only after both prompts succeed, so cancelling at
            // either prompt leaves it untouched.
            rdoc.Objects.UnselectAll();
            int matched = 0;

            // 그룹 MATCH 되는 그룹
            if (groupLike)
            {
                // Collects the distinct group indexes of every live object in the search set, and
                // objects with no groups add nothing. The HashSet stops a group that several set
                // members share from being processed twice. These groups are not compared with the
                // sample's own groups.
                var gset = new HashSet<int>();
                foreach (RhinoObject o in arr)
                {
                    if (o == null || o.IsDeleted) continue;
                    int[] gl = o.Attributes.GetGroupList();
                    if (gl == null) continue;
                    foreach (int i in gl) gset.Add(i);
                }
                int groups = 0;
                foreach (int gi in gset)
                {
                    // Every member of each collected group is considered, including members that
                    // were not in the picked search set.
                    RhinoObject[] members = rdoc.Groups.GroupMembers(gi);
                    if (members == null || members.Length == 0) continue;
                    int grpSel = 0;
                    foreach (RhinoObject m in members)
                    {
                        // These are the same visibility and lock checks as
                        // FENSABEX_FT_IsSelectable, minus the group test, which would reject every
                        // member here.
                        if (m == null || m.IsDeleted) continue;
                        if (m.Attributes.Mode == ObjectMode.Hidden) continue;
                        if (m.Attributes.Mode == ObjectMode.Locked) continue;
                        Layer ly = rdoc.Layers[m.Attributes.LayerIndex];
                        if (ly == null || !ly.IsVisible || ly.IsLocked) continue;
                        // matched counts single objects, and groups counts groups with at least
                        // one selected member. For example, two groups with 3 and 2 visible
                        // members give groups 2 and matched 5.
                        if (m.Select(true) > 0) { grpSel++; matched++; }
                    }
                    if (grpSel > 0) groups++;
                }
                FENSABEX_FT_Config.FENSABEX_FT_Info(
                    FENSABEX_FT_Config.MSG_FT_Selected_Head + groups.ToString() +
                    FENSABEX_FT_Config.MSG_FT_GroupsTotal + matched.ToString() +
                    FENSABEX_FT_Config.MSG_FT_EnlargedTail);
                return Rhino.Commands.Result.Success;
            }

            // On the ungrouped path, grouped objects in the set fail FENSABEX_FT_IsSelectable and
            // are skipped.
            foreach (RhinoObject o in arr)
            {
                if (!FENSABEX_FT_IsSelectable(o, rdoc)) continue;
                if (FENSABEX_FT_Categorize(o) != samCat) continue;
                // Select returns the number of objects it selected, so matched rises only when the
                // selection succeeds.
                if (o.Select(true) > 0) matched++;
            }
            FENSABEX_FT_Config.FENSABEX_FT_Info(
                FENSABEX_FT_Config.MSG_FT_Like_Head + samCat +
                FENSABEX_FT_Config.MSG_FT_LikeTail + matched.ToString() +
                FENSABEX_FT_Config.MSG_FT_Tail);
            return Rhino.Commands.Result.Success;
        }

        //  TYPE
        private static Rhino.Commands.Result SearchByType(RhinoDoc rdoc)
        {
            GetObject go = new GetObject();
            go.SetCommandPrompt(FENSABEX_FT_Config.PROMPT_PickType);
            // The sample prompt is filtered to block instances, so only InstanceReference objects
            // can be picked as the sample.
            go.GeometryFilter = ObjectType.InstanceReference;
            go.SubObjectSelect = false;
            go.EnablePreSelect(true, true);
            go.Get();
            // The prompt's own result, such as Cancel, is passed back unchanged.
            if (go.CommandResult() != Rhino.Commands.Result.Success) return go.CommandResult();

            RhinoObject picked = go.Object(0).Object();
            if (FENSABEX_FT_IsGroupMember(picked)) // 그룹원이면 샘플 단계에서 끊기
            {
                FENSABEX_FT_EmitGroupBlock(FENSABEX_FT_Config.OPT_TYPE);
                return Rhino.Commands.Result.Failure;
            }

            // 블록 인스턴스는 InstanceDefinition.Name 으로 식별합니다.
            InstanceObject io = picked as InstanceObject;
            if (io == null)
            {
                FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, FENSABEX_FT_Config.MSG_FT_TypeNotBlock);
                return Rhino.Commands.Result.Failure;
            }
            // Blocks are matched by definition name. A missing definition or an empty name stops
            // the search before the search set is requested.
            string blkName = io.InstanceDefinition?.Name;
            if (string.IsNullOrEmpty(blkName))
            {
                FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, FENSABEX_FT_Config.MSG_FT_BlockNameEmpty);
                return Rhino.Commands.Result.Failure;
            }

            RhinoObject[] arr = FENSABEX_FT_GetSearchSet(rdoc, FENSABEX_FT_Config.PROMPT_PickTarget);
            if (arr == null) return Rhino.Commands.Result.Cancel;

            rdoc.Objects.UnselectAll();
            int matched = 0;
            foreach (RhinoObject o in arr)
            {
                if (!FENSABEX_FT_IsSelectable(o, rdoc)) continue;
                InstanceObject inst = o as InstanceObject;
                string nm = inst?.InstanceDefinition?.Name;
                if (string.IsNullOrEmpty(nm)) continue;
                // The comparison is ordinal, so names that differ only in case do not match.
                // Objects that are not instances have a null name and were already skipped by the
                // check above.
                if (!string.Equals(nm, blkName, StringComparison.Ordinal)) continue;
                if (o.Select(true) > 0) matched++;
            }
            FENSABEX_FT_Config.FENSABEX_FT_Info(
                FENSABEX_FT_Config.MSG_FT_Type_Head + blkName +
                FENSABEX_FT_Config.MSG_FT_TypeTail + matched.ToString() +
                FENSABEX_FT_Config.MSG_FT_Tail);
            return Rhino.Commands.Result.Success;
        }

        //  LAYER
        private static Rhino.Commands.Result SearchByLayer(RhinoDoc rdoc)
        {
            RhinoObject picked = FENSABEX_FT_GetPickedObject(rdoc, FENSABEX_FT_Config.PROMPT_PickLayer);
            if (picked == null) return Rhino.Commands.Result.Cancel;

            if (FENSABEX_FT_IsGroupMember(picked)) // 그룹원이면 샘플 단계에서 끊기
            {
                FENSABEX_FT_EmitGroupBlock(FENSABEX_FT_Config.OPT_LAYER);
                return Rhino.Commands.Result.Failure;
            }

            // Matching uses the exact layer index, so objects on sublayers of the sample's layer
            // are not selected.
            int layerIdx = picked.Attributes.LayerIndex;
            // The full path is used only in the message. If the layer lookup gives null,
            // placeholder text is shown and matching still uses the index.
            string layerPath = rdoc.Layers[layerIdx]?.FullPath ?? FENSABEX_FT_Config.MSG_FT_UnknownLayer;

            RhinoObject[] arr = FENSABEX_FT_GetSearchSet(rdoc, FENSABEX_FT_Config.PROMPT_PickTarget);
            if (arr == null) return Rhino.Commands.Result.Cancel;

            rdoc.Objects.UnselectAll();
            int matched = 0;
            foreach (RhinoObject o in arr)
            {
                if (!FENSABEX_FT_IsSelectable(o, rdoc)) continue;
                if (o.Attributes.LayerIndex != layerIdx) continue;
                if (o.Select(true) > 0) matched++;
            }
            FENSABEX_FT_Config.FENSABEX_FT_Info(
                FENSABEX_FT_Config.MSG_FT_Layer_Head + layerPath +
                FENSABEX_FT_Config.MSG_FT_TypeTail + matched.ToString() +
                FENSABEX_FT_Config.MSG_FT_Tail);
            return Rhino.Commands.Result.Success;
        }

        //  PROPERTY
        private static Rhino.Commands.Result SearchByProperty(RhinoDoc rdoc)
        {
            RhinoObject picked = FENSABEX_FT_GetPickedObject(rdoc, FENSABEX_FT_Config.PROMPT_PickProperty);
            if (picked == null) return Rhino.Commands.Result.Cancel;

            if (FENSABEX_FT_IsGroupMember(picked)) // 그룹원이면 샘플 단계에서 끊기
            {
                FENSABEX_FT_EmitGroupBlock(FENSABEX_FT_Config.OPT_PROPERTY);
                return Rhino.Commands.Result.Failure;
            }

            // The sample colour is resolved before the set is picked, using the same
            // FENSABEX_FT_GetEffectiveColor call as the candidates.
            System.Drawing.Color wantCol = FENSABEX_FT_GetEffectiveColor(rdoc, picked);

            RhinoObject[] arr = FENSABEX_FT_GetSearchSet(rdoc, FENSABEX_FT_Config.PROMPT_PickTarget);
            if (arr == null) return Rhino.Commands.Result.Cancel;

            rdoc.Objects.UnselectAll();
            int matched = 0;
            foreach (RhinoObject o in arr)
            {
                if (!FENSABEX_FT_IsSelectable(o, rdoc)) continue;
                System.Drawing.Color c = FENSABEX_FT_GetEffectiveColor(rdoc, o);
                // Only the R, G and B channels are compared, so alpha is ignored. For example, an
                // object coloured by a red layer matches an object whose own colour is the same
                // red.
                if (c.R == wantCol.R && c.G == wantCol.G && c.B == wantCol.B)
                    if (o.Select(true) > 0) matched++;
            }
            FENSABEX_FT_Config.FENSABEX_FT_Info(
                FENSABEX_FT_Config.MSG_FT_Selected_Head + "RGB(" +
                wantCol.R.ToString() + "," + wantCol.G.ToString() + "," + wantCol.B.ToString() + ")" +
                FENSABEX_FT_Config.MSG_FT_LayerTail + matched.ToString() +
                FENSABEX_FT_Config.MSG_FT_Tail);
            return Rhino.Commands.Result.Success;
        }

        //  분류 (FENSABEX_FT_Categorize)
        public static string FENSABEX_FT_Categorize(RhinoObject ro)
        {
            // Maps an object to one category string from its ObjectType and, for curves and
            // annotations, from its concrete geometry class. Types not listed here fall to
            // CAT_IGNORE.
            ObjectType t = ro.ObjectType;
            GeometryBase geo = ro.Geometry;

            if (t == ObjectType.Brep || t == ObjectType.Extrusion)
                return FENSABEX_FT_Config.CAT_BREP;

            if (t == ObjectType.Curve)
            {
                // An ArcCurve is split by IsCompleteCircle, so a full circle and a partial arc
                // land in different categories. Any curve class not listed here, such as a NURBS
                // curve, becomes CAT_CURVE_OTHER.
                if (geo is LineCurve)              return FENSABEX_FT_Config.CAT_LINE;
                if (geo is PolylineCurve)          return FENSABEX_FT_Config.CAT_POLYLINE;
                if (geo is ArcCurve ac)
                    return ac.IsCompleteCircle ? FENSABEX_FT_Config.CAT_CIRCLE : FENSABEX_FT_Config.CAT_ARC;
                if (geo is PolyCurve)              return FENSABEX_FT_Config.CAT_POLYCURVE;
                return FENSABEX_FT_Config.CAT_CURVE_OTHER;
            }
            if (t == ObjectType.Annotation)
            {
                if (geo is TextEntity)  return FENSABEX_FT_Config.CAT_TEXT;
                if (geo is Leader)      return FENSABEX_FT_Config.CAT_LEADER;
                if (geo is Dimension)   return FENSABEX_FT_Config.CAT_DIMENSION;
                return FENSABEX_FT_Config.CAT_ANNO_OTHER;
            }
            if (t == ObjectType.Point)             return FENSABEX_FT_Config.CAT_POINT;
            if (t == ObjectType.Mesh)              return FENSABEX_FT_Config.CAT_MESH;
            if (t == ObjectType.SubD)              return FENSABEX_FT_Config.CAT_SUBD;
            if (t == ObjectType.Hatch)             return FENSABEX_FT_Config.CAT_HATCH;
            if (t == ObjectType.InstanceReference) return FENSABEX_FT_Config.CAT_BLOCK;
            if (t == ObjectType.TextDot)           return FENSABEX_FT_Config.CAT_TEXTDOT;
            if (t == ObjectType.PointSet)          return FENSABEX_FT_Config.CAT_POINTSET;
            if (t == ObjectType.ClipPlane)         return FENSABEX_FT_Config.CAT_CLIPPLANE;
            if (t == ObjectType.Light)             return FENSABEX_FT_Config.CAT_LIGHT;
            return FENSABEX_FT_Config.CAT_IGNORE;
        }

        //  실효 색상
        private static System.Drawing.Color FENSABEX_FT_GetEffectiveColor(RhinoDoc rdoc, RhinoObject ro)
        {
            // A null object yields black.
            if (ro == null) return System.Drawing.Color.Black;

            ObjectAttributes attr = ro.Attributes;
            switch (attr.ColorSource)
            {
                case ObjectColorSource.ColorFromLayer:
                    // A by-layer colour reads the layer's colour, or black if the layer lookup
                    // returns null.
                    Layer ly = rdoc.Layers[attr.LayerIndex];
                    return ly != null ? ly.Color : System.Drawing.Color.Black;

                case ObjectColorSource.ColorFromObject:
                    return attr.ObjectColor;

                // The material and parent sources, like any other source, return the object's
                // stored ObjectColor rather than resolving a material or parent colour.
                case ObjectColorSource.ColorFromMaterial:
                    return attr.ObjectColor;

                case ObjectColorSource.ColorFromParent:
                    return attr.ObjectColor;

                default:
                    return attr.ObjectColor;
            }
        }
    }

    // 명령 등록
    public class FENSABEX_FT_Cmd : Rhino.Commands.Command
    {
        public override string EnglishName => FENSABEX_FT_Config.CMD_FT;

        protected override Rhino.Commands.Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The active document is used rather than the doc argument passed to RunCommand, and a
            // null active document fails the command.
            RhinoDoc rdoc = RhinoDoc.ActiveDoc;
            if (rdoc == null)
            {
                FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, FENSABEX_FT_Config.MSG_FT_NoDoc);
                return Rhino.Commands.Result.Failure;
            }
            // FENSABEX_FT_Run catches its own exceptions; this catch reports, in the same way,
            // anything that still escapes.
            try   { return FENSABEX_FT_Core.FENSABEX_FT_Run(rdoc); }
            catch (Exception ex)
            {
                FENSABEX_FT_Config.FENSABEX_FT_Error(FENSABEX_FT_Config.CMD_FT, ex.Message);
                FENSABEX_FT_Config.FENSABEX_FT_Hint(FENSABEX_FT_Config.HINT_FT_Retry);
                return Rhino.Commands.Result.Failure;
            }
        }
    }
}
