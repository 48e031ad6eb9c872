/*
 * Swaps picked block instances over to the definition of a template instance. The user first picks
 * one template instance, whose definition index becomes the target, and then picks any number of
 * instances. Each picked instance is counted as invalid, already using the target, replaced, or
 * failed, and the four counts are printed with the total. The command returns Success whenever the
 * second pick completes, whatever the counts.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public class FENSABEX_CHB : Command
    {
        public override string EnglishName => ql.sc.By();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // 第一步：选择模板块实例
                var goBlock = new Rhino.Input.Custom.GetObject();
                goBlock.SetCommandPrompt(ql.sc.De());
                goBlock.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
                goBlock.SubObjectSelect = false;
                goBlock.GroupSelect = false;
                // The existing selection is kept during the template pick.
                goBlock.DeselectAllBeforePostSelect = false;

                if (goBlock.Get() != GetResult.Object)
                {
                    Rhino.RhinoApp.WriteLine(ql.sc.DF());
                    return Result.Cancel;
                }

                var refRhinoObject = goBlock.Object(0).Object();
                if (refRhinoObject == null || !(refRhinoObject is Rhino.DocObjects.InstanceObject refBlock))
                {
                    Rhino.RhinoApp.WriteLine(ql.sc.Df());
                    return Result.Failure;
                }

                // Only the definition index is used for comparison and replacement; the name is
                // only printed.
                int targetBlockDefIndex = refBlock.InstanceDefinition.Index;
                string targetBlockName = refBlock.InstanceDefinition.Name;
                
                Rhino.RhinoApp.WriteLine(ql.sc.DG() + targetBlockName + ql.sc.Dg() + targetBlockDefIndex.ToString() + ql.sc.DH());

                // 第二步：选择要替换的块实例（支持多选）
                var goInstances = new Rhino.Input.Custom.GetObject();
                goInstances.SetCommandPrompt(ql.sc.Dh());
                goInstances.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
                goInstances.SubObjectSelect = false;
                goInstances.GroupSelect = false;
                goInstances.EnablePreSelect(false, true);  // 不使用预选
                goInstances.DeselectAllBeforePostSelect = true;  // 选择前先取消已有选择

                if (goInstances.GetMultiple(1, 0) != GetResult.Object)
                {
                    Rhino.RhinoApp.WriteLine(ql.sc.DF());
                    return Result.Cancel;
                }

                // instanceCount is the total picked and equals the sum of the four counters below;
                // for example, 5 picks with one already using the template give 4 replace
                // attempts.
                int instanceCount = goInstances.ObjectCount;
                int successCount = 0;
                int alreadyTemplateCount = 0;
                int invalidCount = 0;
                int replaceFailCount = 0;

                foreach (var instObj in goInstances.Objects())
                {
                    var instRhinoObj = instObj.Object();
                    if (instRhinoObj == null || !(instRhinoObj is Rhino.DocObjects.InstanceObject instBlock))
                    {
                        invalidCount++;
                        continue;
                    }

                    // 跳过已经是目标定义的实例
                    if (instBlock.InstanceDefinition.Index == targetBlockDefIndex)
                    {
                        alreadyTemplateCount++;
                        continue;
                    }

                    // 执行替换
                    if (doc.Objects.ReplaceInstanceObject(instBlock.Id, targetBlockDefIndex))
                    {
                        successCount++;
                    }
                    else
                    {
                        replaceFailCount++;
                    }
                }

                // A single redraw follows all replacements rather than one per instance.
                doc.Views.Redraw();

                // 输出统计信息
                Rhino.RhinoApp.WriteLine(ql.sc.DI() + instanceCount.ToString() + ql.sc.Di() + successCount.ToString() + ql.sc.DJ() + alreadyTemplateCount.ToString() + ql.sc.Dj() + invalidCount.ToString() + ql.sc.DK() + replaceFailCount.ToString() + ql.sc.DH());

                return Result.Success;
            }
            catch (Exception ex)
            {
                // Any exception prints its message and a hint and returns Failure; this command
                // opens no undo record of its own.
                Rhino.RhinoApp.WriteLine(ql.sc.Dk() + ex.Message);
                Rhino.RhinoApp.WriteLine(ql.sc.DL());
                return Result.Failure;
            }
        }
    }
}
