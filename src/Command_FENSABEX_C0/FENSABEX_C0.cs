/*
 * Recolors the contents of one or more picked block instances by rewriting the attributes of the
 * objects inside their definitions, recursing into nested definitions. RunCommand gathers the
 * InstanceObjects, asks FENSABEX_C0_ModeDialog for STANDARD or VISUAL, opens one undo record, and
 * calls ProcessBlockDefinitionRecursive for each instance with that instance's layer. The
 * recursion shares one set of visited definition indices and two ref counters across all selected
 * instances. It hands each member to ProcessObjectColor, which writes back a modified copy of the
 * member's attributes. Because definitions are edited, every instance of a touched definition
 * changes, not just the picked ones.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input.Custom;
using Rhino.Input;
using Rhino.UI;
using System.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_C0 处理模式枚举
    /// </summary>
    public enum FENSABEX_Process_Mode
    {
        STANDARD,           // 标准处理 - 对象放入默认层，颜色按父级
        VISUAL              // 虚实线化 - 对象放入实例所在层，颜色按层
    }

    /// <summary>
    /// FENSABEX_C0 - 块实例颜色处理
    ///
    /// 核心目标：
    /// - 选中一个或多个块实例
    /// - 将块实例及其所有嵌套子块中的颜色按指定模式处理
    /// - 支持递归遍历嵌套块层级
    ///
    /// 两种模式：
    /// - STANDARD: 物体颜色设为黑色(0,0,0)，放入默认层，颜色源按父级
    /// - VISUAL: 物体放入实例所在层，颜色源按层
    ///
    /// 核心算法：
    /// - 递归处理嵌套块实例
    /// - 防止无限递归（检测循环引用）
    /// - 保留对象结构
    /// </summary>
    public class FENSABEX_C0 : Command
    {
        public override string EnglishName => ql.sc.BW();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (doc == null) return Result.Failure;

            uint undoRecord = 0;
            bool undoOpen = false;

            try
            {
                FENSABEX_C0_Config.Log(ql.sc.DB());

                // 1) 交互：选择块实例（支持多选）
                var go = new GetObject();
                go.SetCommandPrompt(ql.sc.Db());
                go.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
                
                go.GroupSelect = true;        // 选中组成员时选择整组
                go.SubObjectSelect = false;   // 只需要选中实例，不需要子对象
                go.GetMultiple(1, 0);         // 支持单击和多选（0=无限）

                if (go.CommandResult() != Result.Success)
                {
                    FENSABEX_C0_Config.Log(ql.sc.au());
                    return go.CommandResult();
                }

                // 收集所有选中的块实例
                var selectedInstances = new System.Collections.Generic.List<Rhino.DocObjects.InstanceObject>();
                // Objects that do not cast to InstanceObject are dropped; if none remain, the
                // command returns Nothing without opening an undo record.
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    var inst = go.Object(i).Object() as Rhino.DocObjects.InstanceObject;
                    if (inst != null)
                    {
                        selectedInstances.Add(inst);
                    }
                }

                if (selectedInstances.Count == 0)
                {
                    FENSABEX_C0_Config.Log(ql.sc.DC());
                    return Result.Nothing;
                }

                // 2) 显示模式选择对话框
                string modeResult;
                using (var dlg = new FENSABEX_C0_ModeDialog())
                {
                    modeResult = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
                }

                if (string.IsNullOrEmpty(modeResult))
                {
                    FENSABEX_C0_Config.Log(ql.sc.cQ());
                    return Result.Cancel;
                }

                FENSABEX_Process_Mode processMode;
                // The dialog's return strings DA and Da map to the two enum values; an
                // unrecognized string fails before any attribute is changed.
                if (modeResult == ql.sc.DA())
                    processMode = FENSABEX_Process_Mode.STANDARD;
                else if (modeResult == ql.sc.Da())
                    processMode = FENSABEX_Process_Mode.VISUAL;
                else
                {
                    FENSABEX_C0_Config.Error(ql.sc.cq() + modeResult);
                    return Result.Failure;
                }

                FENSABEX_C0_Config.Log(ql.sc.cR() + processMode.ToString());

                // 3) 开启 Undo 记录
                undoRecord = doc.BeginUndoRecord(ql.sc.BW());
                undoOpen = true;

                // 4) 处理所有选中的块实例
                int totalProcessed = 0;
                int totalObjects = 0;
                // The visited set spans all selected instances, so a definition reached through an
                // earlier instance is not processed again. Under VISUAL, its objects keep the
                // layer of the first instance that reached it; for example, two picked instances
                // of one block on layers 3 and 5 leave its objects on layer 3.
                var visitedDefinitions = new System.Collections.Generic.HashSet<int>();

                foreach (var instance in selectedInstances)
                {
                    var idef = instance.InstanceDefinition;
                    if (idef != null)
                    {
                        // The top-level instance's layer index is captured here and passed
                        // unchanged down to every nested level.
                        int layerIdx = instance.Attributes.LayerIndex;
                        ProcessBlockDefinitionRecursive(doc, idef, processMode, layerIdx, visitedDefinitions, ref totalProcessed, ref totalObjects);
                    }
                }

                // The view is redrawn and then the record is closed, so all attribute changes
                // across every instance form one undo step.
                doc.Views.Redraw();
                doc.EndUndoRecord(undoRecord);
                undoOpen = false;

                // 5) 输出结果
                FENSABEX_C0_Config.Log(ql.sc.Dc() + totalProcessed.ToString() + ql.sc.DD() + totalObjects.ToString() + ql.sc.Bc());

                return Result.Success;
            }
            catch (Exception ex)
            {
                // Only a record that is still open is ended; failures before BeginUndoRecord skip
                // this.
                if (undoOpen && undoRecord != 0)
                {
                    doc.EndUndoRecord(undoRecord);
                }
                FENSABEX_C0_Config.Error(ql.sc.Dd() + ex.Message);
                FENSABEX_C0_Config.Hint(ql.sc.DE());
                return Result.Failure;
            }
        }

        /// <summary>
        /// 递归处理块定义及所有嵌套块
        /// - 获取块定义中的所有对象
        /// - 应用指定的颜色处理模式，并统计处理的对象数
        /// - 检测并递归处理嵌套块实例
        /// - 防止循环引用（通过 visitedDefinitions 集合）
        /// </summary>
        private static void ProcessBlockDefinitionRecursive(
            RhinoDoc doc,
            Rhino.DocObjects.InstanceDefinition blockDef,
            FENSABEX_Process_Mode mode,
            int instanceLayerIndex,  // 实例所在的层（关键：VISUAL 模式需要这个）
            System.Collections.Generic.HashSet<int> visitedDefinitions,
            ref int totalProcessed,
            ref int objectCount)
        {
            if (blockDef == null) 
                return;

            // 防止无限循环 - 检查是否已处理过该块定义
            if (visitedDefinitions.Contains(blockDef.Index))
            {
                return;
            }

            // The index is recorded before the members are walked, so a definition that contains
            // itself, directly or through a chain, stops on re-entry instead of recursing forever;
            // totalProcessed therefore counts distinct definitions.
            visitedDefinitions.Add(blockDef.Index);
            totalProcessed++;

            // 获取块定义中的所有对象
            var defObjects = blockDef.GetObjects();
            if (defObjects == null)
                return;

            // 遍历块定义中的每个对象
            foreach (var obj in defObjects)
            {
                if (obj == null)
                    continue;

                // 根据模式处理对象的颜色和层
                // 关键：传入 instanceLayerIndex（实例所在的层），因为 VISUAL 模式需要用它
                ProcessObjectColor(doc, obj, mode, instanceLayerIndex);
                // objectCount counts every member visited in every definition, nested instance
                // objects included.
                objectCount++;

                // 如果是嵌套块实例，递归处理
                if (obj is Rhino.DocObjects.InstanceObject nestedInstance)
                {
                    // A nested instance is first recolored as an object in its own right; its
                    // definition is then processed with the outer instance's layer, not the nested
                    // instance's own layer.
                    ProcessBlockDefinitionRecursive(doc, nestedInstance.InstanceDefinition, mode, instanceLayerIndex, visitedDefinitions, ref totalProcessed, ref objectCount);
                }
            }
        }

        /// <summary>
        /// 处理单个对象的颜色和图层
        /// 
        /// STANDARD 模式：
        /// - 图层设为默认层（索引 0）
        /// - 颜色源设为 ByParent
        /// 
        /// VISUAL 模式：
        /// - 图层设为实例所在的层
        /// - 颜色源设为 ByLayer
        /// 
        /// 两种模式下对象颜色都设为黑色(0,0,0)
        /// </summary>
        private static void ProcessObjectColor(
            RhinoDoc doc,
            Rhino.DocObjects.RhinoObject rhinoObj,
            FENSABEX_Process_Mode mode,
            int instanceLayerIndex)  // 传入实例所在的层，而不是对象自己的层
        {
            // The attributes are duplicated and edited, then applied through ModifyAttributes, so
            // the change is made through the document rather than on the object's live attributes.
            var attr = rhinoObj.Attributes.Duplicate();

            // 修改图层设置
            switch (mode)
            {
                case FENSABEX_Process_Mode.STANDARD:
                    // 标准模式：放入默认层，颜色按父级
                    attr.LayerIndex = 0;  // Default layer (Layer 0)
                    attr.ColorSource = ObjectColorSource.ColorFromParent;
                    break;

                case FENSABEX_Process_Mode.VISUAL:
                    // 虚实线模式：始终将对象设置到实例所在的层
                    // 这样才能确保虚实线由实例所在的层的颜色统一控制
                    attr.LayerIndex = instanceLayerIndex;
                    attr.ColorSource = ObjectColorSource.ColorFromLayer;
                    break;
            }

            // 设置颜色为黑色（两种模式都需要）
            attr.ObjectColor = System.Drawing.Color.Black;

            // 应用修改到对象
            doc.Objects.ModifyAttributes(rhinoObj, attr, true);
        }
    }
}
