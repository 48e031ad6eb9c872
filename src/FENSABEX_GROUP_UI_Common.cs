/*
 * Shared helpers for a Rhino plugin: colors parsed with Eto's Color.Parse from strings returned by
 * ql.sc, command-line logging, a helper that adds a red layer, and a state helper that opens up
 * the document and later puts it back. OpenAll records the lock and visibility of every undeleted
 * layer and the mode of every normal, locked or hidden object, then shows and unlocks all of them.
 * RestoreAll writes the recorded values back. A caller should keep the snapshot from OpenAll and
 * pass it to RestoreAll on the same document, because layers are keyed by table index and objects
 * by Id.
 */
using System;
using Eto.Drawing;
using Rhino;

namespace VELBEREX
{
    // =========================================================
    // 设计常量：编组基座体界面颜色
    // =========================================================
    public static class FENSABEX_GROUP_DesignTokens
    {
        public const string DialogBgHex  = "#F0F0F0";  // 基座体窗体背景色（浅灰）
        public const string TextColorHex = "#000000";  // 标签文字颜色（黑）
        public const string BtnWhiteHex  = "#FFFFFF";  // 白

        /// <summary>
        /// Each get parses a new Color from the string ql.sc returns, and nothing is cached.
        /// </summary>
        public static Color DialogBg  { get { return Color.Parse(ql.sc.HW()); } }
        public static Color TextColor { get { return Color.Parse(ql.sc.BV()); } }
        public static Color BtnWhite  { get { return Color.Parse(ql.sc.Bu()); } }
    }

    // =========================================================
    // 日志输出与错误图层辅助
    // =========================================================
    public static class FENSABEX_GROUP_Config
    {
        public const string ERROR_LAYER = "0-FENSABEX-ERROR";

        /// <summary>
        /// Writes one line to the Rhino command line: a prefix from ql.sc, then the message
        /// unchanged.
        /// </summary>
        public static void Info(string msg)  { RhinoApp.WriteLine(ql.sc.A()  + msg); }
        /// <summary>
        /// The line is built in this order: a ql.sc prefix, the location, a ql.sc separator, then
        /// the message.
        /// </summary>
        public static void Error(string where, string msg) {
            RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }
        public static void Hint(string msg)  { RhinoApp.WriteLine(ql.sc.a()  + msg); }

        /// <summary>确保错误图层存在（若不存在则新建，红色）</summary>
        public static void MarkError(Rhino.RhinoDoc rdoc, Exception ex)
        {
            // A null document returns without doing anything, and so does any exception below, so
            // the method never throws to its caller.
            if (rdoc == null) return;
            try
            {
                // FindByFullPath returns a value below zero when no layer matches, so the red
                // layer is added only once; later calls leave an existing layer as it is,
                // including its color.
                if (rdoc.Layers.FindByFullPath(ql.sc.Hw(), -1) < 0)
                {
                    var lay = new Rhino.DocObjects.Layer { Name = ql.sc.Hw(), Color = System.Drawing.Color.Red };
                    rdoc.Layers.Add(lay);
                }
            }
            catch { }
        }
    }

    // =========================================================
    // 编组基座体状态辅助（用于命令执行流程的状态保存与还原）
    // =========================================================
    public static class FENSABEX_GROUP_StateHelper
    {
        // 对象枚举设置（含锁定和隐藏对象）
        static Rhino.DocObjects.ObjectEnumeratorSettings AllObjectsSettings()
        {
            // Locked and hidden objects are included so OpenAll can record and change them;
            // lights, grips and reference objects are skipped, so their modes are neither saved
            // nor changed.
            return new Rhino.DocObjects.ObjectEnumeratorSettings {
                NormalObjects  = true,
                LockedObjects  = true,
                HiddenObjects  = true,
                IncludeLights  = false,
                IncludeGrips   = false,
                ReferenceObjects = false
            };
        }

        /// <summary>
        /// Entries exist only for layers that were not deleted, and for objects the enumerator
        /// returned, when the snapshot was taken.
        /// </summary>
        public class FENSABEX_GROUP_StateSnapshot
        {
            // 对象状态：GUID → 原始 ObjectMode
            public System.Collections.Generic.Dictionary<System.Guid, Rhino.DocObjects.ObjectMode>
                ObjectModes      = new System.Collections.Generic.Dictionary<System.Guid, Rhino.DocObjects.ObjectMode>();
            // 图层锁定状态：图层索引 → 原始 IsLocked
            public System.Collections.Generic.Dictionary<int, bool>
                LayerLocked      = new System.Collections.Generic.Dictionary<int, bool>();
            // 图层显示状态：图层索引 → 原始 IsVisible
            public System.Collections.Generic.Dictionary<int, bool>
                LayerVisible     = new System.Collections.Generic.Dictionary<int, bool>();
        }

        /// <summary>
        /// 保存当前状态并解除所有冲突：
        /// 1. 所有锁定/隐藏对象改为 Normal
        /// 2. 带隐藏的图层改为 Visible
        /// 3. 带锁定的图层改为 Unlocked
        /// </summary>
        public static FENSABEX_GROUP_StateSnapshot OpenAll(Rhino.RhinoDoc rdoc)
        {
            var snap = new FENSABEX_GROUP_StateSnapshot();
            // A null document gives an empty snapshot, and RestoreAll then changes nothing.
            if (rdoc == null) return snap;

            // 1. 保存图层状态
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var lay = rdoc.Layers[i];
                if (lay == null || lay.IsDeleted) continue;
                // Layers added after this point have no entry, so they keep whatever state they
                // have when RestoreAll runs.
                snap.LayerLocked[i]  = lay.IsLocked;
                snap.LayerVisible[i] = lay.IsVisible;
            }

            // 2. 保存对象状态
            var settings = AllObjectsSettings();
            // Modes are saved before steps 3 to 5 change anything, so the snapshot holds the
            // original values; an object that was Hidden is saved as Hidden and then set to Normal
            // below.
            foreach (var obj in rdoc.Objects.GetObjectList(settings))
            {
                if (obj == null) continue;
                snap.ObjectModes[obj.Id] = obj.Attributes.Mode;
            }

            // 3. 解除所有图层的隐藏
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var lay = rdoc.Layers[i];
                if (lay == null || lay.IsDeleted) continue;
                if (!lay.IsVisible)
                {
                    lay.IsVisible = true;
                    // Only layers that are actually hidden are written back, and the layer is
                    // modified in place at index i.
                    rdoc.Layers.Modify(lay, i, true);
                }
            }

            // 4. 解除所有图层的锁定
            for (int i = 0; i < rdoc.Layers.Count; i++)
            {
                var lay = rdoc.Layers[i];
                if (lay == null || lay.IsDeleted) continue;
                if (lay.IsLocked)
                {
                    lay.IsLocked = false;
                    rdoc.Layers.Modify(lay, i, true);
                }
            }

            // 5. 解除所有对象的锁定和隐藏
            foreach (var obj in rdoc.Objects.GetObjectList(settings))
            {
                // Objects are listed again here, after the layers have been shown and unlocked.
                if (obj == null) continue;
                if (obj.Attributes.Mode != Rhino.DocObjects.ObjectMode.Normal)
                {
                    // The attributes are copied, the copy's Mode is set, and the copy is applied,
                    // so the object's current attributes are not edited directly.
                    var attr = obj.Attributes.Duplicate();
                    attr.Mode = Rhino.DocObjects.ObjectMode.Normal;
                    rdoc.Objects.ModifyAttributes(obj, attr, quiet: true);
                }
            }

            return snap;
        }

        /// <summary>
        /// 根据快照还原所有对象模式和图层状态
        /// </summary>
        public static void RestoreAll(Rhino.RhinoDoc rdoc, FENSABEX_GROUP_StateSnapshot snap)
        {
            // A null document or a null snapshot makes this a no-op.
            if (rdoc == null || snap == null) return;

            // 1. 还原对象模式
            var settings = AllObjectsSettings();
            foreach (var obj in rdoc.Objects.GetObjectList(settings))
            {
                // Each object has its own try block, so one failed write does not stop the rest
                // from being restored.
                try
                {
                    if (obj == null) continue;
                    // Objects created after OpenAll have no entry and keep their mode; objects
                    // whose mode already matches are not rewritten.
                    if (!snap.ObjectModes.ContainsKey(obj.Id)) continue;
                    var origMode = snap.ObjectModes[obj.Id];
                    if (obj.Attributes.Mode == origMode) continue;
                    var attr = obj.Attributes.Duplicate();
                    attr.Mode = origMode;
                    rdoc.Objects.ModifyAttributes(obj, attr, quiet: true);
                }
                catch { }
            }

            // 2. 还原图层锁定
            foreach (var kv in snap.LayerLocked)
            {
                try
                {
                    // Keys outside the current layer table are skipped, and so are layers that are
                    // now deleted.
                    if (kv.Key < 0 || kv.Key >= rdoc.Layers.Count) continue;
                    var lay = rdoc.Layers[kv.Key];
                    if (lay == null || lay.IsDeleted) continue;
                    if (lay.IsLocked == kv.Value) continue;
                    lay.IsLocked = kv.Value;
                    rdoc.Layers.Modify(lay, kv.Key, true);
                }
                catch { }
            }

            // 3. 还原图层隐藏
            foreach (var kv in snap.LayerVisible)
            {
                // Visibility is restored the same way as the locks, one layer at a time, each
                // inside its own try block.
                try
                {
                    if (kv.Key < 0 || kv.Key >= rdoc.Layers.Count) continue;
                    var lay = rdoc.Layers[kv.Key];
                    if (lay == null || lay.IsDeleted) continue;
                    if (lay.IsVisible == kv.Value) continue;
                    lay.IsVisible = kv.Value;
                    rdoc.Layers.Modify(lay, kv.Key, true);
                }
                catch { }
            }
        }
    }
}
