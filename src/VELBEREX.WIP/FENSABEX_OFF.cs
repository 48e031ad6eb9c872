/*
 * Hides the layers that hold objects the user chooses in Rhino. RunCommand first uses any objects
 * that are already selected: it hides each one's layer through HideLayer, clears the selection and
 * redraws. With nothing preselected, it prompts for one object at a time until the user picks
 * nothing. HideLayer skips out-of-range indices and the current layer, and it logs its own errors
 * so one bad object doesn't stop the rest.
 */
using System;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX;

/// <summary>
/// FENSABEX_Off 命令类。
/// FENSABEX_Off：关闭选中对象所在的层。
/// </summary>
public class FENSABEX_OFF : Command
{
    /// <summary>命令名称。</summary>
    public override string EnglishName
    {
        get { return ql.sc.Nc(); }
    }

    /// <summary>
    /// 执行命令。
    /// </summary>
    /// <param name="doc">当前 RhinoDoc 指针。</param>
    /// <param name="mode">命令运行模式。</param>
    /// <returns>Rhino 命令返回结果枚举值。</returns>
    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
        try
        {
            if (doc == null)
            {
                VELBEREX.Logging.LayerLog.Error(ql.sc.Nc(), ql.sc.r());
                return Result.Failure;
            }

            // The false arguments leave out lights and grips, and ToList takes a snapshot so the
            // count logged later doesn't change after UnselectAll.
            var selectedObjects = doc.Objects.GetSelectedObjects(false, false).ToList();
            if (selectedObjects.Any())
            {
                // Several objects on the same layer just set that layer's visibility to false
                // again, so the logged count is the number of objects, not layers.
                foreach (var obj in selectedObjects)
                {
                    if (obj != null && obj.Attributes != null)
                        HideLayer(obj.Attributes.LayerIndex, doc);
                }
                // Clearing the selection stops objects on the now-hidden layers from staying
                // selected.
                doc.Objects.UnselectAll(true);
                doc.Views.Redraw();
                VELBEREX.Logging.LayerLog.Info(ql.sc.of() + selectedObjects.Count + ql.sc.NW());
                return Result.Success;
            }

            // This is reached only when nothing was preselected, and a new GetObject is built on
            // each pass.
            while (true)
            {
                GetObject getObject = new GetObject();
                getObject.SetCommandPrompt(ql.sc.oG());
                // Ignoring the preselection makes every pass ask for a fresh pick.
                getObject.DisablePreSelect();
                getObject.AcceptNothing(true);
                GetResult get = getObject.Get();
                // Any result other than a picked object, including Enter, ends the loop, and the
                // command still returns Success.
                if (get == GetResult.Nothing || get != GetResult.Object || getObject.ObjectCount == 0)
                    break;
                var pickedObject = getObject.Object(0)?.Object();
                if (pickedObject == null || pickedObject.Attributes == null)
                {
                    VELBEREX.Logging.LayerLog.Warn(ql.sc.NX());
                    // An unreadable pick is logged and the prompt is shown again instead of ending
                    // the command.
                    continue;
                }
                HideLayer(pickedObject.Attributes.LayerIndex, doc);
                doc.Views.Redraw();
            }

            return Result.Success;
        }
        catch (Exception ex)
        {
            // Exceptions end the command as Failure after logging the message and a hint.
            VELBEREX.Logging.LayerLog.Error(ql.sc.Nc(), ex.Message);
            VELBEREX.Logging.LayerLog.Hint(ql.sc.Nx());
            return Result.Failure;
        }
    }

    /// <summary>
    /// 关闭 Layer
    /// </summary>
    /// <param name="layerIndex">Layer 索引。</param>
    /// <param name="doc">当前 RhinoDoc 指针。</param>
    private static void HideLayer(int layerIndex, RhinoDoc doc)
    {
        try
        {
            if (doc == null)
            {
                return;
            }
            // For example, -1 or an index equal to Layers.Count is rejected, so the indexer below
            // never goes out of range.
            if (layerIndex < 0 || layerIndex >= doc.Layers.Count)
            {
                VELBEREX.Logging.LayerLog.Error(ql.sc.og(), ql.sc.Ny() + layerIndex);
                return;
            }
            Layer layer = doc.Layers[layerIndex];
            int current = doc.Layers.CurrentLayerIndex;
            // The current layer is left visible, and only a notice is logged.
            if (layerIndex == current)
            {
                VELBEREX.Logging.LayerLog.Notice(ql.sc.oH());
                return;
            }
            layer.IsVisible = false;
            VELBEREX.Logging.LayerLog.Debug(ql.sc.oh() + layer.FullPath);
        }
        catch (Exception ex)
        {
            // The error is logged here and not rethrown, so RunCommand keeps handling the
            // remaining objects.
            VELBEREX.Logging.LayerLog.Error(ql.sc.og(), ex.Message);
        }
    }
}
