/*
 * Implements three Rhino commands that change which objects are hidden, all on one pattern: open
 * an undo record, take a snapshot of object modes with FENSABEX_INVISIBLE_StateHelper.OpenAll, let
 * the user pick objects, edit the mode stored for each picked id in the snapshot, then hand the
 * snapshot to RestoreAll in a finally block. The commands change hidden state only through the
 * snapshot and never set object modes directly. Messages, errors and error marks go through
 * FENSABEX_INVISIBLE_Config. Every exit path redraws the views and closes the undo record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public static class FENSABEX_INVISIBLE_Core
    {
        /// <summary>
        /// Hides the objects the user picks: each picked id is set to Hidden in the snapshot, and
        /// RestoreAll then applies the snapshot, so all other objects get back the mode recorded
        /// for them.
        /// </summary>
        public static Rhino.Commands.Result MakeInvisible(RhinoDoc rdoc)
        {
            if (rdoc == null)
                return Rhino.Commands.Result.Failure;

            // The undo record opens before OpenAll so the open, the restore and the redraw fall
            // into one undo step. EndUndoRecord sits in finally, so the record closes on every
            // return, including cancel and exceptions.
            uint undoRecord = rdoc.BeginUndoRecord(ql.sc.hr());

            // Declared outside the try so the finally block can tell whether OpenAll ran; if
            // OpenAll threw or was never reached, snap stays null and no restore is attempted.
            FENSABEX_INVISIBLE_StateHelper.FENSABEX_INVISIBLE_StateSnapshot snap = null;

            try
            {
                // 先開放所有隱藏，讓選擇能捕捉到平常看不到的物件
                snap = FENSABEX_INVISIBLE_StateHelper.OpenAll(rdoc);

                GetObject go = new GetObject();
                go.SetCommandPrompt(ql.sc.hS());
                go.GroupSelect = true;
                go.SubObjectSelect = false;
                // Objects selected before the command are accepted, and with
                // DeselectAllBeforePostSelect false they stay selected while the user clicks more.
                go.EnablePreSelect(true, true);
                go.DeselectAllBeforePostSelect = false;

                // At least one object is required; a maximum of 0 leaves the count open.
                go.GetMultiple(1, 0);
                if (go.CommandResult() == Rhino.Commands.Result.Cancel)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hs());
                    return Rhino.Commands.Result.Cancel;
                }

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                    return go.CommandResult();

                if (go.ObjectCount <= 0)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.Hy());
                    return Rhino.Commands.Result.Nothing;
                }

                // Picks that resolve to a null object are dropped; if all of them do, the check
                // below returns Nothing with the snapshot unchanged, so the restore leaves every
                // mode as it was.
                List<Guid> selectedIds = new List<Guid>();
                for (int li = 0; li < go.ObjectCount; li++)
                {
                    RhinoObject pickedObj = go.Object(li).Object();
                    if (pickedObj != null)
                        selectedIds.Add(pickedObj.Id);
                }

                if (selectedIds.Count == 0)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hT());
                    return Rhino.Commands.Result.Nothing;
                }

                // 只對使用者選取的物件設定隱藏
                foreach (Guid id in selectedIds)
                {
                    // Picking an object that was already hidden just writes Hidden again, so the
                    // reported count is the number of picks, not newly hidden objects: 5 picks, 2
                    // of them already hidden, still reports 5.
                    snap.ObjectModes[id] = ObjectMode.Hidden;
                }

                FENSABEX_INVISIBLE_Config.Info(selectedIds.Count + ql.sc.ht());
                return Rhino.Commands.Result.Success;
            }
            catch (Exception exception)
            {
                // The error is reported and marked on the document, and the finally block still
                // restores from whatever the snapshot holds at that point.
                FENSABEX_INVISIBLE_Config.Error(ql.sc.hU(), exception.Message);
                FENSABEX_INVISIBLE_Config.Hint(ql.sc.hB());
                FENSABEX_INVISIBLE_Config.MarkError(rdoc, exception);
                return Rhino.Commands.Result.Failure;
            }
            finally
            {
                if (snap != null)
                    FENSABEX_INVISIBLE_StateHelper.RestoreAll(rdoc, snap);

                rdoc.Views.Redraw();
                rdoc.EndUndoRecord(undoRecord);
            }
        }

        /// <summary>
        /// Lets the user bring back some hidden objects. After OpenAll, the ids the snapshot
        /// records as Hidden are highlighted by selection. The user picks among them, and each pick
        /// that was Hidden becomes Normal in the snapshot before RestoreAll applies it.
        /// </summary>
        public static Rhino.Commands.Result VisiblePartial(RhinoDoc rdoc)
        {
            if (rdoc == null)
                return Rhino.Commands.Result.Failure;

            uint undoRecord = rdoc.BeginUndoRecord(ql.sc.hu());

            FENSABEX_INVISIBLE_StateHelper.FENSABEX_INVISIBLE_StateSnapshot snap = null;

            try
            {
                // 先開放所有隱藏
                snap = FENSABEX_INVISIBLE_StateHelper.OpenAll(rdoc);

                // 找出所有隱藏物件，選中它們讓使用者看見
                List<Guid> hiddenIds = new List<Guid>();
                // The hidden set comes from the snapshot's ObjectModes, not from the objects'
                // current attributes.
                foreach (var kv in snap.ObjectModes)
                {
                    if (kv.Value == ObjectMode.Hidden)
                        hiddenIds.Add(kv.Key);
                }

                if (hiddenIds.Count == 0)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hV());
                    return Rhino.Commands.Result.Nothing;
                }

                // 選取要放回的物件讓使用者看見
                rdoc.Objects.UnselectAll();
                // Ids that no longer resolve to an object in the document are skipped and stay
                // unselected.
                foreach (Guid id in hiddenIds)
                {
                    RhinoObject rhinoObj = rdoc.Objects.Find(id);
                    if (rhinoObj != null)
                        rhinoObj.Select(true);
                }
                rdoc.Views.Redraw();

                FENSABEX_INVISIBLE_Config.Info(hiddenIds.Count + ql.sc.hv());
                FENSABEX_INVISIBLE_Config.Info(ql.sc.hW());

                // 讓使用者點選要顯示的物件
                GetObject go = new GetObject();
                go.SetCommandPrompt(ql.sc.hw());
                // Group selection is off, so clicking one hidden member does not pull in its whole
                // group.
                go.GroupSelect = false;
                go.SubObjectSelect = false;
                // Preselection is refused so the highlight set above is not taken as the answer,
                // and DeselectAllBeforePostSelect clears that highlight once picking starts.
                go.EnablePreSelect(false, true);
                go.DeselectAllBeforePostSelect = true;

                go.GetMultiple(1, 0);

                if (go.CommandResult() == Rhino.Commands.Result.Cancel)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hX());
                    return Rhino.Commands.Result.Cancel;
                }

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                    return go.CommandResult();

                // A HashSet drops duplicate picks, so each id is counted once.
                HashSet<Guid> selectedIds = new HashSet<Guid>();
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    RhinoObject rhinoObj = go.Object(i).Object();
                    if (rhinoObj != null)
                        selectedIds.Add(rhinoObj.Id);
                }

                if (selectedIds.Count == 0)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hx());
                    return Rhino.Commands.Result.Nothing;
                }

                int shownCount = 0;
                foreach (Guid id in selectedIds)
                {
                    // Only ids the snapshot holds as Hidden change; any other picked object is
                    // left alone and not counted, so picking 4 objects of which 1 was visible
                    // reports 3.
                    if (snap.ObjectModes.ContainsKey(id) &&
                        snap.ObjectModes[id] == ObjectMode.Hidden)
                    {
                        snap.ObjectModes[id] = ObjectMode.Normal;
                        shownCount++;
                    }
                }

                FENSABEX_INVISIBLE_Config.Info(shownCount + ql.sc.hY());
                return Rhino.Commands.Result.Success;
            }
            catch (Exception exception)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.hy(), exception.Message);
                FENSABEX_INVISIBLE_Config.Hint(ql.sc.hB());
                FENSABEX_INVISIBLE_Config.MarkError(rdoc, exception);
                return Rhino.Commands.Result.Failure;
            }
            finally
            {
                if (snap != null)
                    FENSABEX_INVISIBLE_StateHelper.RestoreAll(rdoc, snap);

                rdoc.Views.Redraw();
                rdoc.EndUndoRecord(undoRecord);
            }
        }

        /// <summary>
        /// Shows every hidden object after a confirmation. It counts hidden objects in the live
        /// document and calls OpenAll only after the user confirms, so an empty or declined run
        /// never takes a snapshot.
        /// </summary>
        public static Rhino.Commands.Result VisibleAll(RhinoDoc rdoc)
        {
            if (rdoc == null)
                return Rhino.Commands.Result.Failure;

            uint undoRecord = rdoc.BeginUndoRecord(ql.sc.hZ());

            FENSABEX_INVISIBLE_StateHelper.FENSABEX_INVISIBLE_StateSnapshot snap = null;

            try
            {
                // 先掃描，確認有隱藏物件再詢問
                ObjectEnumeratorSettings settings = new ObjectEnumeratorSettings();
                settings.NormalObjects   = true;
                settings.LockedObjects   = true;
                settings.HiddenObjects   = true;
                settings.IncludeLights   = false;
                settings.IncludeGrips    = false;

                int invisibleCount = 0;
                foreach (RhinoObject rhinoObj in rdoc.Objects.GetObjectList(settings))
                {
                    if (rhinoObj.Attributes.Mode == ObjectMode.Hidden)
                        invisibleCount++;
                }

                if (invisibleCount == 0)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.hV());
                    return Rhino.Commands.Result.Nothing;
                }

                // 詢問操作範圍
                GetOption goVisibleMode = new GetOption();
                goVisibleMode.SetCommandPrompt(
                    ql.sc.hz() + invisibleCount.ToString() + ql.sc.IA());

                int optConfirm = goVisibleMode.AddOption(ql.sc.hI());
                int optCancel  = goVisibleMode.AddOption(ql.sc.hi());

                // Pressing Enter without an option yields GetResult.Nothing, which is handled like
                // Escape as a cancel.
                goVisibleMode.AcceptNothing(true);

                GetResult goVisibleModeResult = goVisibleMode.Get();

                if (goVisibleModeResult == GetResult.Cancel ||
                    goVisibleModeResult == GetResult.Nothing)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.Ia());
                    return Rhino.Commands.Result.Cancel;
                }

                int optionIndex = goVisibleMode.OptionIndex();
                // Anything other than picking the confirm option, including the cancel option,
                // ends the command with Cancel.
                if (goVisibleModeResult != GetResult.Option ||
                    optionIndex == optCancel ||
                    optionIndex != optConfirm)
                {
                    FENSABEX_INVISIBLE_Config.Info(ql.sc.Ia());
                    return Rhino.Commands.Result.Cancel;
                }

                // 執行全部顯示
                snap = FENSABEX_INVISIBLE_StateHelper.OpenAll(rdoc);

                int shownCount = 0;
                // Keys are copied with ToList, so the loop writes into ObjectModes while walking a
                // separate list instead of the dictionary's own key collection. With three Hidden
                // entries, shownCount ends at 3.
                foreach (var id in snap.ObjectModes.Keys.ToList())
                {
                    if (snap.ObjectModes[id] == ObjectMode.Hidden)
                    {
                        snap.ObjectModes[id] = ObjectMode.Normal;
                        shownCount++;
                    }
                }

                FENSABEX_INVISIBLE_Config.Info(shownCount + ql.sc.hY());
                return Rhino.Commands.Result.Success;
            }
            catch (Exception exception)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.IB(), exception.Message);
                FENSABEX_INVISIBLE_Config.Hint(ql.sc.hB());
                FENSABEX_INVISIBLE_Config.MarkError(rdoc, exception);
                return Rhino.Commands.Result.Failure;
            }
            finally
            {
                // When the run ended before OpenAll, for example with no hidden objects or a
                // declined prompt, snap is null and only the redraw and the undo close happen.
                if (snap != null)
                    FENSABEX_INVISIBLE_StateHelper.RestoreAll(rdoc, snap);

                rdoc.Views.Redraw();
                rdoc.EndUndoRecord(undoRecord);
            }
        }
    }
}
