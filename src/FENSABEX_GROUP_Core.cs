/*
 * Provides three Rhino document operations that the dialog calls: grouping picked objects,
 * deleting the groups that picked objects belong to, and deleting every group. Each one returns a
 * Rhino Result. Each operation wraps its work in one undo record. Once
 * FENSABEX_GROUP_StateHelper.OpenAll has returned a snapshot, the finally block passes it to
 * RestoreAll, so the restore runs on success, cancel, early return and exception alike. The
 * private helpers walk group indices from 0 to Groups.Count - 1 and skip null or deleted groups.
 * DeleteGroupIndex turns a throwing delete into false, so one failed group does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public static class FENSABEX_GROUP_Core
    {
        /// <summary>
        /// MakeGroup 把使用者選的所有物件聯為一組。
        /// </summary>
        public static Result MakeGroup(RhinoDoc rdoc)
        {
            // A null document fails before any undo record is opened, so the finally block never
            // sees it.
            if (rdoc == null) return Result.Failure;

            // The record is ended in finally after RestoreAll, so the new group and the state
            // restore fall into the same undo step.
            var undoSn = rdoc.BeginUndoRecord("FENSABEX_MAKE_GROUP");
            FENSABEX_GROUP_StateHelper.FENSABEX_GROUP_StateSnapshot snap = null;

            try
            {
                // The snapshot is taken before prompting; if OpenAll throws, snap stays null and
                // finally skips the restore.
                snap = FENSABEX_GROUP_StateHelper.OpenAll(rdoc);

                var go = new GetObject();
                go.SetCommandPrompt("請框選要聯組的物件");
                // With GroupSelect on, picking any member of an existing group picks the whole
                // group. Pre-selected objects are accepted and kept, so anything selected before
                // the command joins the new group.
                go.GroupSelect       = true;
                go.SubObjectSelect   = false;
                go.EnablePreSelect(true, true);
                go.DeselectAllBeforePostSelect = false;
                // Requires at least one object; a maximum of 0 means no upper limit.
                go.GetMultiple(1, 0);

                if (go.CommandResult() == Result.Cancel)
                {
                    FENSABEX_GROUP_Config.Info("已取消");
                    return Result.Cancel;
                }
                // Results other than Success or Cancel are passed back unchanged.
                if (go.CommandResult() != Result.Success) return go.CommandResult();
                if (go.ObjectCount <= 0)
                {
                    FENSABEX_GROUP_Config.Info("未選取任何物件");
                    return Result.Nothing;
                }

                var ids = new List<Guid>();
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    var obj = go.Object(i).Object();
                    if (obj != null) ids.Add(obj.Id);
                }
                if (ids.Count == 0)
                {
                    FENSABEX_GROUP_Config.Info("選取物件為空");
                    return Result.Nothing;
                }

                // Groups.Add returns the new group's index; a negative value means no group was
                // made and is reported as failure.
                int groupIdx = rdoc.Groups.Add(ids);
                if (groupIdx < 0)
                {
                    FENSABEX_GROUP_Config.Error("MakeGroup", "Groups.Add 回傳 " + groupIdx);
                    return Result.Failure;
                }

                // Only the new group's members are left selected, so the result is visible after
                // the command.
                rdoc.Objects.UnselectAll();
                foreach (var id in ids)
                {
                    var ro = rdoc.Objects.Find(id);
                    if (ro != null) ro.Select(true);
                }
                rdoc.Views.Redraw();

                FENSABEX_GROUP_Config.Info(ids.Count.ToString() + " 個物件已聯組(群組索引 " + groupIdx.ToString() + ")");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("MakeGroup", ex.Message);
                FENSABEX_GROUP_Config.Hint("點「▶ 建群组 最高版本」開 log 點「▶ Log」按鈕");
                FENSABEX_GROUP_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                if (snap != null) FENSABEX_GROUP_StateHelper.RestoreAll(rdoc, snap);
                rdoc.EndUndoRecord(undoSn);
            }
        }

        /// <summary>
        /// UngroupPartial 漫藏選定物件 → 自動分析這些物件所屬的 group → 删除那些 group。
        /// 環境隱藏的物件先帶出來然後選中，自動刪應有的 group，最後還原。
        /// </summary>
        public static Result UngroupPartial(RhinoDoc rdoc)
        {
            if (rdoc == null) return Result.Failure;

            var undoSn = rdoc.BeginUndoRecord("FENSABEX_UNGROUP_PARTIAL");
            FENSABEX_GROUP_StateHelper.FENSABEX_GROUP_StateSnapshot snap = null;

            try
            {
                // Counted before OpenAll, so a file with no live groups returns Nothing while snap
                // is still null and nothing is restored.
                int totalGroups = CountAllGroups(rdoc);
                if (totalGroups == 0)
                {
                    FENSABEX_GROUP_Config.Info("此檔案沒有任何聯組");
                    return Result.Nothing;
                }

                // 先暫時帶出所有 hidden/locked 才能選到
                snap = FENSABEX_GROUP_StateHelper.OpenAll(rdoc);

                // 選取所有 group 成員（暫時 unhide 後）
                var groupMemberIds = CollectAllGroupMemberIds(rdoc);
                // Live groups can still yield no ids, because null and deleted members are
                // dropped, so this check is separate from the group count.
                if (groupMemberIds.Count == 0)
                {
                    FENSABEX_GROUP_Config.Info("沒有可聯組的物件");
                    return Result.Nothing;
                }

                // This selection only highlights members. Pre-selection is disabled below and
                // DeselectAllBeforePostSelect clears it, so the user's pick is the only input.
                rdoc.Objects.UnselectAll();
                foreach (var memberId in groupMemberIds)
                {
                    var ro = rdoc.Objects.Find(memberId);
                    if (ro != null) ro.Select(true);
                }
                rdoc.Views.Redraw();

                FENSABEX_GROUP_Config.Info(totalGroups.ToString() + " 個聯組已帶出，請選要散開的聯組（再按 ESC 取消）");
                FENSABEX_GROUP_Config.Info("提示：用 SELECT（v）先選掉部分群、再跑這個");

                var go = new GetObject();
                go.SetCommandPrompt("請選物件（wihnout ESC = 全散組）");
                // Individual members can be picked, but every group of a picked object is still
                // deleted as a whole.
                go.GroupSelect       = false; // 允許選部分
                go.SubObjectSelect   = false;
                go.EnablePreSelect(false, true);
                go.DeselectAllBeforePostSelect = true;
                go.GetMultiple(1, 0);

                if (go.CommandResult() == Result.Cancel)
                {
                    FENSABEX_GROUP_Config.Info("已取消");
                    return Result.Cancel;
                }
                if (go.CommandResult() != Result.Success) return go.CommandResult();

                // 找出選中物件屬於哪些 group
                var affectedGroupIndices = new HashSet<int>();
                // Collects every group of each picked object: an object in groups 2 and 5 adds
                // both, and unpicked members of those groups are ungrouped too. The HashSet keeps
                // an index shared by several picked objects from being deleted twice.
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    var r = go.Object(i).Object();
                    if (r != null)
                    {
                        var gl = r.Attributes.GetGroupList();
                        if (gl != null)
                            foreach (var gi in gl) affectedGroupIndices.Add(gi);
                    }
                }

                if (affectedGroupIndices.Count == 0)
                {
                    FENSABEX_GROUP_Config.Info("選取的物件沒有屬於任何聯組");
                    return Result.Nothing;
                }

                // Counts only deletes that returned true, so the message can show fewer than the
                // affected groups.
                int ungrouped = 0;
                foreach (var gi in affectedGroupIndices)
                {
                    if (DeleteGroupIndex(rdoc, gi)) ungrouped++;
                }

                rdoc.Views.Redraw();
                FENSABEX_GROUP_Config.Info(ungrouped.ToString() + " 個聯組已散開");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("UngroupPartial", ex.Message);
                FENSABEX_GROUP_Config.Hint("點「▶ 建群组 最高版本」開 log 點「▶ Log」按鈕");
                FENSABEX_GROUP_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                if (snap != null) FENSABEX_GROUP_StateHelper.RestoreAll(rdoc, snap);
                rdoc.EndUndoRecord(undoSn);
            }
        }

        /// <summary>
        /// UngroupAll 全散所有聯組。
        /// </summary>
        public static Result UngroupAll(RhinoDoc rdoc)
        {
            if (rdoc == null) return Result.Failure;

            var undoSn = rdoc.BeginUndoRecord("FENSABEX_UNGROUP_ALL");
            FENSABEX_GROUP_StateHelper.FENSABEX_GROUP_StateSnapshot snap = null;

            try
            {
                // Indices are gathered before the prompt, and the prompt's count is taken from
                // this same list.
                var groupIndices = CollectAllGroupIndices(rdoc);
                if (groupIndices.Count == 0)
                {
                    FENSABEX_GROUP_Config.Info("此檔案沒有任何聯組");
                    return Result.Nothing;
                }

                var confirm = new GetOption();
                confirm.SetCommandPrompt("即將散開 " + groupIndices.Count + " 個聯組，請按 ENTER 確認或按 ESC 取消");
                int optOk = confirm.AddOption("Confirm");
                int optNo = confirm.AddOption("Cancel");
                // AcceptNothing makes a bare Enter return GetResult.Nothing, which counts as
                // confirmation.
                confirm.AcceptNothing(true);

                var res = confirm.Get();
                if (res == GetResult.Cancel)
                {
                    FENSABEX_GROUP_Config.Info("已取消");
                    return Result.Cancel;
                }
                // Trace: Nothing (Enter) skips this block and proceeds. Option with optOk makes
                // all three terms false and proceeds. Option with optNo hits the first term and
                // cancels. Any other non-Cancel result hits the second term and cancels.
                if (res != GetResult.Nothing && (res == GetResult.Option && confirm.OptionIndex() == optNo ||
                    res != GetResult.Option || confirm.OptionIndex() != optOk))
                {
                    FENSABEX_GROUP_Config.Info("已取消");
                    return Result.Cancel;
                }

                // The snapshot is taken only after confirmation, so a cancel above leaves snap
                // null and no restore runs.
                snap = FENSABEX_GROUP_StateHelper.OpenAll(rdoc);

                int ungrouped = 0;
                foreach (var gi in groupIndices)
                {
                    if (DeleteGroupIndex(rdoc, gi)) ungrouped++;
                }

                rdoc.Views.Redraw();
                FENSABEX_GROUP_Config.Info(ungrouped.ToString() + " 個聯組已散開");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("UngroupAll", ex.Message);
                FENSABEX_GROUP_Config.Hint("點「▶ 建群组 最高版本」開 log 點「▶ Log」按鈕");
                FENSABEX_GROUP_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                if (snap != null) FENSABEX_GROUP_StateHelper.RestoreAll(rdoc, snap);
                rdoc.EndUndoRecord(undoSn);
            }
        }

        // ---- 輔助方法 ----

        private static List<Guid> CollectAllGroupMemberIds(RhinoDoc rdoc)
        {
            // A HashSet merges objects that belong to several groups, so each id appears once in
            // the returned list.
            var set = new HashSet<Guid>();
            if (rdoc == null || rdoc.Groups == null) return new List<Guid>();
            for (int g = 0; g < rdoc.Groups.Count; g++)
            {
                var grp = rdoc.Groups.FindIndex(g);
                if (grp == null || grp.IsDeleted) continue;
                var members = rdoc.Groups.GroupMembers(g);
                if (members != null)
                    foreach (var m in members)
                    {
                        if (m != null && !m.IsDeleted) set.Add(m.Id);
                    }
            }
            return set.ToList();
        }

        /// <summary>
        /// Uses the same filter as CollectAllGroupIndices, so for one document state it equals that
        /// list's Count.
        /// </summary>
        private static int CountAllGroups(RhinoDoc rdoc)
        {
            if (rdoc == null || rdoc.Groups == null) return 0;
            int cnt = 0;
            for (int i = 0; i < rdoc.Groups.Count; i++)
            {
                var grp = rdoc.Groups.FindIndex(i);
                if (grp != null && !grp.IsDeleted) cnt++;
            }
            return cnt;
        }

        private static List<int> CollectAllGroupIndices(RhinoDoc rdoc)
        {
            var idx = new List<int>();
            if (rdoc == null || rdoc.Groups == null) return idx;
            for (int i = 0; i < rdoc.Groups.Count; i++)
            {
                var grp = rdoc.Groups.FindIndex(i);
                if (grp != null && !grp.IsDeleted) idx.Add(i);
            }
            return idx;
        }

        /// <summary>
        /// Returns Groups.Delete's own result, or false if the delete throws; the exception is
        /// logged per index.
        /// </summary>
        private static bool DeleteGroupIndex(RhinoDoc rdoc, int idx)
        {
            try { return rdoc.Groups.Delete(idx); }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("刪除 group [" + idx.ToString() + "]", ex.Message);
                return false;
            }
        }
    }
}
