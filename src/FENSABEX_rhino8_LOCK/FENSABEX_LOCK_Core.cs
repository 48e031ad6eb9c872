/*
 * Three Rhino commands for the FENSABEX LOCK state: locking picked objects, unlocking picked
 * locked objects, and unlocking every locked object after a yes/no confirmation. Each method opens
 * an undo record and takes a snapshot from FENSABEX_LOCK_StateHelper.OpenAll. It then edits the
 * ObjectModes entries of that snapshot rather than the objects' attributes, and passes the edited
 * snapshot to RestoreAll in its finally block. Every exception is reported through
 * FENSABEX_LOCK_Config and returned as Result.Failure, and the redraw and the end of the undo
 * record run on every path once the record is open.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// 코어 로직: 선택 락업, 단면 노출, 전체 노출 처리
    /// </summary>
    public static class FENSABEX_LOCK_Core
    {
        /// <summary>
        /// 선택 락업: 선택된 객체들을 FENSABEX LOCK으로 설정
        /// </summary>
        public static Result MakeLock(RhinoDoc rdoc)
        {
            // The null check comes before BeginUndoRecord, so a null document never opens a record
            // that the finally block would have to close.
            if (rdoc == null) return Result.Failure;

            // The record stays open until the finally block, so the snapshot, the mode edits and
            // RestoreAll fall under one undo step.
            uint undoRecord = rdoc.BeginUndoRecord(FENSABEX_LOCK_Config.GUI_MAKE_LOCK);
            FENSABEX_LOCK_StateHelper.FENSABEX_LOCK_StateSnapshot snap = null;

            // snap stays null until OpenAll returns, and the finally block skips RestoreAll while
            // it is null.
            try
            {
                // 현재 상태 저장
                snap = FENSABEX_LOCK_StateHelper.OpenAll(rdoc);

                // 객체 선택
                GetObject go = new GetObject();
                go.SetCommandPrompt("락업할 객체 선택 (Enter=확인, Esc=취소)");
                // Picking one member of a group takes the whole group, and pre-selected objects
                // are accepted alongside new picks.
                go.GroupSelect = true;
                go.SubObjectSelect = false;
                go.EnablePreSelect(true, true);
                go.DeselectAllBeforePostSelect = false;
                // Minimum 1 and maximum 0 means at least one object with no upper limit; Enter
                // finishes the pick.
                go.GetMultiple(1, 0);

                if (go.CommandResult() == Result.Cancel)
                {
                    FENSABEX_LOCK_Config.Info("취소되었습니다");
                    return Result.Cancel;
                }

                // Any other non-success result from the getter is passed through to the caller
                // unchanged.
                if (go.CommandResult() != Result.Success)
                {
                    return go.CommandResult();
                }

                if (go.ObjectCount <= 0)
                {
                    FENSABEX_LOCK_Config.Info("선택된 객체가 없습니다");
                    return Result.Nothing;
                }

                // 선택된 객체 목록
                List<Guid> sels = new List<Guid>();
                // References whose Object() is null are skipped, so sels can be smaller than
                // ObjectCount.
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    RhinoObject obj = go.Object(i).Object();
                    if (obj != null)
                    {
                        sels.Add(obj.Id);
                    }
                }

                // This second empty check covers the case where every picked reference resolved to
                // null.
                if (sels.Count == 0)
                {
                    FENSABEX_LOCK_Config.Info("선택된 객체가 없습니다");
                    return Result.Nothing;
                }

                // 선택된 객체만 FENSABEX LOCK으로 설정
                foreach (Guid id in sels)
                {
                    // The lock is written into the snapshot entry and reaches the object only
                    // through RestoreAll in the finally block.
                    snap.ObjectModes[id] = ObjectMode.Locked;
                }

                // The reported count is the number of resolved picks, even for objects whose
                // snapshot entry was already Locked.
                FENSABEX_LOCK_Config.Info(sels.Count.ToString() + "개 객체가 FENSABEX LOCK되었습니다");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("선택 락업 실패", ex.Message);
                FENSABEX_LOCK_Config.Hint(FENSABEX_LOCK_Config.ERROR_HINT_GENERAL);
                FENSABEX_LOCK_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                if (snap != null)
                {
                    // RestoreAll also runs after a cancel or an exception once the snapshot
                    // exists, so it receives whatever edits were made before that point.
                    FENSABEX_LOCK_StateHelper.RestoreAll(rdoc, snap);
                }

                rdoc.Views.Redraw();
                // EndUndoRecord runs last, after RestoreAll, so the restored modes land in the
                // same undo step.
                rdoc.EndUndoRecord(undoRecord);
            }
        }

        /// <summary>
        /// 단면 노출 처리: 선택 모드로 LOCK 객체를 선택하고 선택한 객체의 LOCK만 해제
        /// </summary>
        public static Result UnlockPartial(RhinoDoc rdoc)
        {
            if (rdoc == null) return Result.Failure;

            uint undoRecord = rdoc.BeginUndoRecord("단면 노출");
            FENSABEX_LOCK_StateHelper.FENSABEX_LOCK_StateSnapshot snap = null;

            try
            {
                // 현재 상태 저장
                snap = FENSABEX_LOCK_StateHelper.OpenAll(rdoc);

                // 먼저 LOCK된 객체들을 찾아서 표시
                List<Guid> lockedObjIds = new List<Guid>();
                // Locked entries are read from the snapshot, not from the objects, because the
                // objects are read only after OpenAll has run.
                foreach (var kvp in snap.ObjectModes)
                {
                    if (kvp.Value == ObjectMode.Locked)
                    {
                        lockedObjIds.Add(kvp.Key);
                    }
                }

                // With no locked entries, the method returns Nothing before prompting, and the
                // finally block still restores the snapshot.
                if (lockedObjIds.Count == 0)
                {
                    FENSABEX_LOCK_Config.Info("FENSABEX LOCK된 객체가 없습니다");
                    return Result.Nothing;
                }

                // 모든 선택 해제
                rdoc.Objects.UnselectAll();

                // LOCK된 객체들을 선택 상태로 만들기
                foreach (Guid objId in lockedObjIds)
                {
                    // Selecting the locked objects highlights them for the user. Ids that no
                    // longer resolve are skipped.
                    RhinoObject obj = rdoc.Objects.Find(objId);
                    if (obj != null)
                    {
                        obj.Select(true);
                    }
                }

                rdoc.Views.Redraw();

                FENSABEX_LOCK_Config.Info(lockedObjIds.Count.ToString() + "개의 FENSABEX LOCK된 객체가 블러로 표시되었습니다");
                FENSABEX_LOCK_Config.Info("블러된 객체를 클릭하여 선택하세요 (Enter=확인, Esc=취소)");

                // 객체 선택
                GetObject go = new GetObject();
                go.SetCommandPrompt("LOCK 순서에 따라 해제할 객체 선택 (Enter=확인, Esc=취소)");
                go.GroupSelect = false;  // 개별 선택만 허용
                go.SubObjectSelect = false;
                // Pre-selection is disabled, so the highlighted set is not taken as input, and
                // post-selection deselects everything before picking.
                go.EnablePreSelect(false, true);
                go.DeselectAllBeforePostSelect = true;
                // Each object must be clicked one at a time because group selection is off. Enter
                // confirms, and Esc returns Cancel.
                go.GetMultiple(1, 0);  // Enter로 확인, Esc로 종료

                if (go.CommandResult() == Result.Cancel)
                {
                    FENSABEX_LOCK_Config.Info("취소되었습니다");
                    return Result.Cancel;
                }

                if (go.CommandResult() != Result.Success)
                {
                    return go.CommandResult();
                }

                // 선택된 객체 목록
                HashSet<Guid> sels = new HashSet<Guid>();
                // A HashSet drops duplicate ids, so each object is counted at most once.
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    RhinoObject obj = go.Object(i).Object();
                    if (obj != null)
                    {
                        sels.Add(obj.Id);
                    }
                }

                if (sels.Count == 0)
                {
                    FENSABEX_LOCK_Config.Info("선택된 객체가 없습니다");
                    return Result.Nothing;
                }

                // 선택된 객체만 LOCK 해제
                int unlockedCount = 0;
                foreach (Guid id in sels)
                {
                    // Only entries that exist in the snapshot and are Locked change. For example,
                    // with five locked entries, picking three objects of which two are locked sets
                    // those two to Normal and reports 2.
                    if (snap.ObjectModes.ContainsKey(id) && snap.ObjectModes[id] == ObjectMode.Locked)
                    {
                        snap.ObjectModes[id] = ObjectMode.Normal;
                        unlockedCount++;
                    }
                }

                FENSABEX_LOCK_Config.Info(unlockedCount.ToString() + "개의 객체 LOCK이 해제되었습니다");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("단면 노출 처리 실패", ex.Message);
                FENSABEX_LOCK_Config.Hint(FENSABEX_LOCK_Config.ERROR_HINT_GENERAL);
                FENSABEX_LOCK_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                // On a cancel or a failed pick, RestoreAll gets the snapshot unedited.
                if (snap != null)
                {
                    FENSABEX_LOCK_StateHelper.RestoreAll(rdoc, snap);
                }
                rdoc.Views.Redraw();
                rdoc.EndUndoRecord(undoRecord);
            }
        }

        /// <summary>
        /// 전체 노출 처리: 모든 FENSABEX LOCK 해제
        /// </summary>
        public static Result UnlockAll(RhinoDoc rdoc)
        {
            if (rdoc == null) return Result.Failure;

            uint undoRecord = rdoc.BeginUndoRecord("전체 노출");
            FENSABEX_LOCK_StateHelper.FENSABEX_LOCK_StateSnapshot snap = null;

            try
            {
                // FENSABEX LOCK된 객체 개수 미리 계산
                ObjectEnumeratorSettings enumSettings = new ObjectEnumeratorSettings();
                // Hidden and locked objects are included and lights and grips excluded, so the
                // count covers objects in any of these three modes.
                enumSettings.NormalObjects = true;
                enumSettings.LockedObjects = true;
                enumSettings.HiddenObjects = true;
                enumSettings.IncludeLights = false;
                enumSettings.IncludeGrips = false;

                int fensabexLockedCount = 0;
                // The count reads each object's current attribute mode before any snapshot exists,
                // so it can differ from unlockedCount, which is taken from the snapshot.
                foreach (var obj in rdoc.Objects.GetObjectList(enumSettings))
                {
                    if (obj.Attributes.Mode == ObjectMode.Locked)
                    {
                        fensabexLockedCount++;
                    }
                }

                // Returning here, before OpenAll, leaves snap null, so the finally block calls no
                // RestoreAll.
                if (fensabexLockedCount == 0)
                {
                    FENSABEX_LOCK_Config.Info("FENSABEX LOCK된 객체가 없습니다");
                    return Result.Nothing;
                }

                // 확인 창 표시
                GetOption go = new GetOption();
                go.SetCommandPrompt("총 " + fensabexLockedCount.ToString() + "개의 FENSABEX LOCK된 객체가 있습니다. 모두 해제하시겠습니까?");
                int yesOptionIndex = go.AddOption("예");
                int noOptionIndex = go.AddOption("아니오");
                // Accepting nothing makes a bare Enter return GetResult.Nothing, which is then
                // treated as a cancel, like Esc.
                go.AcceptNothing(true);

                GetResult res = go.Get();
                
                // Enter(Nothing) 또는 Esc(Cancel)
                if (res == GetResult.Cancel || res == GetResult.Nothing)
                {
                    FENSABEX_LOCK_Config.Info("취소되었습니다");
                    return Result.Cancel;
                }

                // 옵션 선택 확인
                if (res == GetResult.Option)
                {
                    // Only the yes option index lets the method go on. No, or any other index,
                    // returns Cancel.
                    int selectedOption = go.OptionIndex();
                    
                    // 아니오를 선택했으면 취소
                    if (selectedOption == noOptionIndex)
                    {
                        FENSABEX_LOCK_Config.Info("취소되었습니다");
                        return Result.Cancel;
                    }
                    
                    // 예를 선택했으면 계속 진행
                    if (selectedOption != yesOptionIndex)
                    {
                        FENSABEX_LOCK_Config.Info("취소되었습니다");
                        return Result.Cancel;
                    }
                }
                else
                {
                    // 옵션이 아닌 다른 결과는 취소로 처리
                    FENSABEX_LOCK_Config.Info("취소되었습니다");
                    return Result.Cancel;
                }

                // 현재 상태 저장
                snap = FENSABEX_LOCK_StateHelper.OpenAll(rdoc);

                // 모든 FENSABEX LOCK된 객체 해제
                int unlockedCount = 0;
                // The keys are copied into a list first, so the loop can assign through the
                // indexer without enumerating the collection it changes.
                List<Guid> objectsToUnlock = new List<Guid>(snap.ObjectModes.Keys);

                foreach (Guid id in objectsToUnlock)
                {
                    // Every Locked entry in the snapshot becomes Normal, and entries in any other
                    // mode keep their value.
                    if (snap.ObjectModes[id] == ObjectMode.Locked)
                    {
                        snap.ObjectModes[id] = ObjectMode.Normal;
                        unlockedCount++;
                    }
                }

                FENSABEX_LOCK_Config.Info(unlockedCount.ToString() + "개의 객체 LOCK이 해제되었습니다");
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("전체 노출 처리 실패", ex.Message);
                FENSABEX_LOCK_Config.Hint(FENSABEX_LOCK_Config.ERROR_HINT_GENERAL);
                FENSABEX_LOCK_Config.MarkError(rdoc, ex);
                return Result.Failure;
            }
            finally
            {
                // The snapshot is null only when an early return or an exception came before
                // OpenAll, and then nothing is restored.
                if (snap != null)
                {
                    FENSABEX_LOCK_StateHelper.RestoreAll(rdoc, snap);
                }

                rdoc.Views.Redraw();
                rdoc.EndUndoRecord(undoRecord);
            }
        }
    }
}
