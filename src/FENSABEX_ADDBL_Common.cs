/*
 * Shared helpers for the block commands: console messages, a layer unlock guard, nested picking,
 * intent prompting and a transform lookup. A command creates FENSABEX_ADDBL_LockDance first and
 * then calls PickNested. The FENSABEX_ADDBL_PickResult it returns feeds AskIntent and
 * GetLeafToWorldXform. PickNested fills LeafDef through FindLeafDefinition and sets the two flags
 * that later steps branch on. PickNested, AskIntent and the lock guard catch their own exceptions.
 * They report them through FENSABEX_ADDBL_Msg.Error and fall back to null, Cancel or partial work.
 */
using System;
using System.Collections.Generic;

using Eto.Forms;
using Eto.Drawing;

using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    // ============================================================
    // common.cs   ―  共有ユーティリティ
    // ============================================================

    public static class FENSABEX_ADDBL_Msg
    {
        /// <summary>
        /// Each writer prefixes its text with its own ql.sc string and writes one line to the Rhino
        /// command line.
        /// </summary>
        public static void Info(string msg) { RhinoApp.WriteLine(ql.sc.A() + msg); }
        public static void Hint(string msg) { RhinoApp.WriteLine(ql.sc.a() + msg); }
        /// <summary>
        /// The location label sits between two ql.sc separators, ahead of the message.
        /// </summary>
        public static void Error(string where, string msg) { RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg); }
    }

    /// <summary>
    /// Only PickNested fills this. LeafDef is null when no live definition contains the leaf, and
    /// IsLeafInOuterDef is then false.
    /// </summary>
    public class FENSABEX_ADDBL_PickResult
    {
        public InstanceObject Outer;          // ピックしたブロック（外側）
        public RhinoObject Leaf;               // ネスト先の孫ブロック
        public ComponentIndex Ci;              // 越したパス成分
        public InstanceDefinition LeafDef;           // 孫が属する定義
        public bool IsLeafInstance;       // 孫自体がブロックかどうか
        public bool IsLeafInOuterDef;       // 孫の定義 ＝ 外側の定義か
        public Point3d SelectionPoint;      // 選択点

    }

    /// <summary>
    /// Unlocks every locked, non-deleted layer on construction and relocks exactly those layers on
    /// Dispose. The commands hold it with a using declaration, so relocking happens on any exit.
    /// </summary>
    public class FENSABEX_ADDBL_LockDance : IDisposable
    {
        private readonly RhinoDoc doc;
        private bool disposed;
        /// <summary>
        /// Indexes of the layers this instance unlocked. Dispose touches only these, so layers that
        /// were already unlocked stay unlocked.
        /// </summary>
        private readonly List<int> changedLayers = new List<int>();

        public FENSABEX_ADDBL_LockDance(RhinoDoc doc)
        {
            this.doc = doc;
            try
            {
                // If an exception stops the loop partway, the layers recorded so far are still
                // relocked by Dispose.
                for (int i = 0; i < doc.Layers.Count; i++)
                {
                    var layer = doc.Layers[i];
                    if (layer.IsDeleted)
                        continue;
                    if (layer.IsLocked)
                    {
                        changedLayers.Add(i);
                        layer.IsLocked = false;
                        doc.Layers.Modify(layer, i, true); // quiet: 履歴を汚さない
                    }
                }
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.C(), ex.Message);
            }
        }

        public void Dispose()
        {
            // A second Dispose does nothing, so layers are relocked only once.
            if (disposed)
                return;
            disposed = true;
            try
            {
                foreach (int i in changedLayers)
                {
                    var layer = doc.Layers[i];
                    layer.IsLocked = true;
                    doc.Layers.Modify(layer, i, true);
                }
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.c(), ex.Message);
            }
        }


    }

    // ───────────────────────────────────────────────────────────
    // 共有ヘルパー (common.cs)
    // ───────────────────────────────────────────────────────────
    public static class FENSABEX_ADDBL_Common
    {
        // ────────────────────────────────────────────────
        // ネストした部材のピック
        // ────────────────────────────────────────────────
        public static FENSABEX_ADDBL_PickResult PickNested(RhinoDoc doc, string prompt)
        {
            try
            {
                // The global sub-object setting is saved here and restored in finally, so it
                // reverts on every return and on exceptions.
                bool oldNested = Rhino.ApplicationSettings.SelectionFilterSettings.SubObjectSelect;
                Rhino.ApplicationSettings.SelectionFilterSettings.SubObjectSelect = true;
                try
                {
                    GetObject go = new GetObject();
                    go.SetCommandPrompt(prompt);
                    go.GeometryFilter = ObjectType.AnyObject; // AnyObject
                    go.SubObjectSelect = true; // この命令内だけ forced
                    go.Get();
                    if (go.CommandResult() != Result.Success)
                        return null; // 正常なキャンセル

                    ObjRef objRef = go.Object(0);
                    // Only block instances are accepted; plain geometry ends with a hint and null.
                    if (objRef.Object() is not InstanceObject outer)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.D());
                        return null;
                    }

                    var def = outer.InstanceDefinition;
                    // Both linked update types are refused; the hint includes the definition's
                    // source archive.
                    if (def.UpdateType == InstanceDefinitionUpdateType.Linked ||
                        def.UpdateType == InstanceDefinitionUpdateType.LinkedAndEmbedded)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.d() + def.SourceArchive + ql.sc.E());
                        return null;
                    }

                    // An invalid component index means no sub-object of the instance was resolved,
                    // so there is no member to work on.
                    ComponentIndex ci = objRef.GeometryComponentIndex;
                    if (ci.ComponentIndexType == ComponentIndexType.InvalidType)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.e());
                        return null;
                    }

                    // Resolves the picked component to the member object inside the block.
                    RhinoObject leaf = outer.SubObjectFromComponentIndex(ci);
                    if (leaf == null)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.F());
                        return null;
                    }

                    // LeafDef may be null here; the flag below then evaluates to false.
                    var leafDef = FindLeafDefinition(doc, leaf);
                    return new FENSABEX_ADDBL_PickResult
                    {
                        Outer = outer,
                        Leaf = leaf,
                        Ci = ci,
                        LeafDef = leafDef,
                        IsLeafInstance = (leaf is InstanceObject),
                        IsLeafInOuterDef = (leafDef != null && leafDef.Index == outer.InstanceDefinition.Index),
                        SelectionPoint = objRef.SelectionPoint(),
                    };
                }
                finally
                {
                    Rhino.ApplicationSettings.SelectionFilterSettings.SubObjectSelect = oldNested;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.f(), ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 孫ブロック（leaf）が属するインスタンス定義を探す。見つからないは null （念のため）
        /// </summary>
        public static InstanceDefinition FindLeafDefinition(RhinoDoc doc, RhinoObject leaf)
        {
            // Makes two passes over all definitions. The first returns the first live definition
            // holding an object with the leaf's Id. Only if none does, the second returns the
            // first one holding a member with the leaf's non-empty name and exact runtime type. An
            // empty leaf name makes the second pass match nothing, so null results.
            for (int pass = 0; pass < 2; pass++)   // 1回目は Id、2回目は名前で探す
            foreach (var def in doc.InstanceDefinitions)
            {
                if (def.IsDeleted)
                    continue;

                var membersInDef = def.GetObjects();       // ← 列挙は1回だけ行う
                foreach (var obj in membersInDef)
                {
                    if (pass == 0 && obj.Id == leaf.Id)
                        return def;

                    if (pass == 1 && !string.IsNullOrEmpty(leaf.Attributes.Name) && obj.Attributes.Name == leaf.Attributes.Name &&
                        obj.GetType() == leaf.GetType())
                    {
                        return def;
                    }
                }
            }
            return null;
        }

        // ────────────────────────────────────────────────
        // AskIntent  Intent問い合わせ
        // ────────────────────────────────────────────────
        public enum IntentChoice
        {
            Cancel,
            LeafOnly,
            WholeBlock
        }

        public static IntentChoice AskIntent(FENSABEX_ADDBL_PickResult pick, string actionWord)
        {
            try
            {
                // A leaf that is itself a block instance skips the dialog and goes straight to
                // WholeBlock.
                if (pick.IsLeafInstance)
                {
                    FENSABEX_ADDBL_Msg.Info(ql.sc.G());
                    return IntentChoice.WholeBlock;
                }

                // Counts the members of the definition the leaf sits in. A count of 1, such as a
                // definition holding only the picked leaf, is refused with Cancel.
                int defCount = (pick.IsLeafInOuterDef
                    ? pick.Outer.InstanceDefinition
                    : pick.LeafDef).ObjectCount;
                if (defCount <= 1)
                {
                    FENSABEX_ADDBL_Msg.Hint(ql.sc.g());
                    return IntentChoice.Cancel;
                }

                var dlg = new FENSABEX_ADDBL_IntentDialog(pick, actionWord);
                // Returns the dialog's result unchanged, which is Cancel unless a choice button
                // was pressed.
                return dlg.ShowModal(RhinoEtoApp.MainWindow);
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.H(), ex.Message);
                return IntentChoice.Cancel;
            }
        }

        // ────────────────────────────────────────────────
        // 孫の Xform を親ローカル→ワールドへ
        // ────────────────────────────────────────────────
        public static Transform GetLeafToWorldXform(FENSABEX_ADDBL_PickResult pick)
        {
            // A leaf sitting directly in the outer definition needs only the outer instance
            // transform to reach world space.
            if (pick.IsLeafInOuterDef)
                return pick.Outer.InstanceXform; // leaf はブロック
            else
            {
                // Otherwise the outer definition may hold several instances of the leaf's
                // definition. Each candidate transform is outer times inner, and the candidate
                // whose transformed leaf bounding box lies nearest the pick point wins.
                bool found = false;
                Transform best = Transform.Identity;
                double bestDist = double.MaxValue;
                foreach (var o in pick.Outer.InstanceDefinition.GetObjects())
                {
                    if (o is InstanceObject io && io.InstanceDefinition.Index == pick.LeafDef.Index)
                    {
                        var xf = pick.Outer.InstanceXform * io.InstanceXform;
                        // Example: candidates at distances 0 and 12.5 keep the first. A tie keeps
                        // the earlier candidate, since only a strictly smaller distance replaces
                        // it.
                        double d = pick.Leaf.Geometry.GetBoundingBox(xf).ClosestPoint(pick.SelectionPoint).DistanceTo(pick.SelectionPoint);
                        if (!found || d < bestDist) { best = xf; bestDist = d; found = true; }
                    }
                }
                // With no matching instance found, a hint is written and the outer transform alone
                // is used.
                if (found)
                    return best;
                // 見つからないを破る保険
                FENSABEX_ADDBL_Msg.Hint(ql.sc.h());
                return pick.Outer.InstanceXform;
            }
        }
    }

}
