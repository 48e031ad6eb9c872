/*
 * Pushes layer items into a Rhino document. EnsureLayer and RenameAndSync find layers by full
 * path, copy an item's color, linetype, plot color and plot weight onto them through
 * ApplyItemToLayer, and commit with Layers.Add or Layers.Modify. RunConvert ensures the target
 * layer exists, lets the user pick objects and moves each one to that layer. Depending on the
 * options, it either pins each object's current color and linetype on the object or hands them
 * over to the layer.
 */
using System;
using System.Drawing;
using Rhino;
using Rhino.DocObjects;
using Rhino.Input.Custom;

namespace VELBEREX
{
    // Rhino ドキュメント操作：レイヤ作成・リネーム・属性適用・コンバート用オブジェクト属性変換。
    public static class FENSABEX_MakeLayer_RhinoApply
    {
        // 指定名のレイヤを探し、無ければ item の属性でレイヤを作成して返す（レイヤインデックス）
        public static int EnsureLayer(RhinoDoc doc, FENSABEX_MakeLayer_LayerItem item)
        {
            // -1 is the not-found return value, so the name must match the full path of an
            // existing layer.
            int idx = doc.Layers.FindByFullPath(item.Name, -1);
            Layer layer;
            if (idx < 0)
            {
                layer = new Layer { Name = item.Name };
                // The item's attributes are applied before Add, so the layer is created already
                // styled.
                ApplyItemToLayer(doc, layer, item);
                idx = doc.Layers.Add(layer);
                if (idx < 0) throw new Exception("Layers.Add failed for " + item.Name + ".");
            }
            else
            {
                layer = doc.Layers[idx];
                ApplyItemToLayer(doc, layer, item);
                // An existing layer is restyled in place; its name is not touched here.
                doc.Layers.Modify(layer, idx, true);
            }
            return idx;
        }

        // 編集で名前を変えた場合のレイヤリネーム（衝突チェック含む）。
        // 旧名で見つからない場合は何もせず戻る。
        public static void RenameAndSync(RhinoDoc doc, string oldName, FENSABEX_MakeLayer_LayerItem newItem)
        {
            int idx = doc.Layers.FindByFullPath(oldName, -1);
            if (idx < 0) return;

            // 名前変更で別レイヤと衝突するケースを回避
            if (!string.Equals(oldName, newItem.Name, StringComparison.OrdinalIgnoreCase))
            {
                int conflict = doc.Layers.FindByFullPath(newItem.Name, -1);
                // A hit on the same index is allowed, since the lookup may find the layer being
                // renamed.
                if (conflict >= 0 && conflict != idx)
                    throw new Exception("Cannot rename: layer '" + newItem.Name + "' already exists.");
            }

            var layer = doc.Layers[idx];
            layer.Name = newItem.Name;
            ApplyItemToLayer(doc, layer, newItem);
            doc.Layers.Modify(layer, idx, true);
        }

        // FENSABEX_MakeLayer_LayerItem を Rhino Layer に適用（色・線種・印刷色・印刷幅）
        public static void ApplyItemToLayer(RhinoDoc doc, Layer layer, FENSABEX_MakeLayer_LayerItem item)
        {
            // Each attribute is applied only when present and parseable; an empty or invalid
            // value, or an unknown linetype name, leaves the layer's current setting.
            if (!string.IsNullOrEmpty(item.ColorHex))
            {
                System.Drawing.Color c;
                if (FENSABEX_MakeLayer_ColorCodec.TryParse(item.ColorHex, out c))
                    layer.Color = c;
            }
            if (!string.IsNullOrEmpty(item.Linetype))
            {
                int lt = doc.Linetypes.Find(item.Linetype);
                if (lt >= 0) layer.LinetypeIndex = lt;
            }
            if (!string.IsNullOrEmpty(item.PrintHex))
            {
                System.Drawing.Color pc;
                if (FENSABEX_MakeLayer_ColorCodec.TryParse(item.PrintHex, out pc))
                    layer.PlotColor = pc;
            }
            double pw;
            // If TryDecode fails, PlotWeight keeps its current value.
            if (FENSABEX_MakeLayer_PrintWidthCodec.TryDecode(item.PrintWidth, out pw))
                layer.PlotWeight = pw;
        }

        // コンバートモード：対象オブジェクトの属性を Keep 指定に従って変換し layerIndex を差し替える
        public static void RunConvert(RhinoDoc doc, FENSABEX_MakeLayer_LayerItem chosenItem, FENSABEX_MakeLayer_OptionsModel opt)
        {
            // The layer is ensured and restyled before selection, so it exists even if the user
            // cancels.
            int targetLayerIdx = EnsureLayer(doc, chosenItem);

            var go = new GetObject();
            go.SetCommandPrompt("Choose objects to convert to layer '" + chosenItem.Name + "' (Enter to finish)");
            go.GroupSelect = true;
            go.SubObjectSelect = false;
            go.GetMultiple(0, 0);
            // Cancelling or picking nothing returns without changing any object.
            if (go.CommandResult() != Rhino.Commands.Result.Success || go.ObjectCount == 0) return;

            for (int j = 0; j < go.ObjectCount; j++)
            {
                var rhObj = go.Object(j).Object();
                if (rhObj == null) continue;
                // Edits are made on a copy of the attributes, which ModifyAttributes commits at
                // the end.
                var attrs = rhObj.Attributes.Duplicate();
                if (opt.Color == FENSABEX_MakeLayer_RuleValue.Keep)
                {
                    // Keep stores the color as currently displayed, for example one taken from the
                    // old layer, on the object so moving it does not change its look; otherwise
                    // the object follows the target layer's color.
                    attrs.ObjectColor = rhObj.Attributes.DrawColor(doc);
                    attrs.ColorSource = ObjectColorSource.ColorFromObject;
                }
                else attrs.ColorSource = ObjectColorSource.ColorFromLayer;

                if (opt.Linetype == FENSABEX_MakeLayer_RuleValue.Keep)
                {
                    // When the linetype came from the layer, the old layer's index is copied onto
                    // the object, which must happen before LayerIndex is replaced below.
                    attrs.LinetypeIndex = (attrs.LinetypeSource == ObjectLinetypeSource.LinetypeFromLayer)
                        ? doc.Layers[attrs.LayerIndex].LinetypeIndex
                        : attrs.LinetypeIndex;
                    attrs.LinetypeSource = ObjectLinetypeSource.LinetypeFromObject;
                }
                else attrs.LinetypeSource = ObjectLinetypeSource.LinetypeFromLayer;

                attrs.LayerIndex = targetLayerIdx;
                doc.Objects.ModifyAttributes(rhObj, attrs, true);
            }
            // Redraws once after all objects are modified.
            doc.Views.Redraw();
        }
    }
}
