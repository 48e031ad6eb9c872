/*
 * Explodes one picked block instance into standalone document objects. RunCommand limits the pick
 * to instance references and rejects linked definitions. It checks whether the definition directly
 * contains other instances and passes that flag to FENSABEX_BX_ModeDialog, whose returned string
 * chooses a one-level or full-depth explode. Explode returns parallel arrays of objects,
 * attributes and transforms; each geometry is duplicated, transformed and added, and then the
 * original instance is deleted. The adds and the delete sit inside one undo record, which is
 * opened only after the early returns and is closed on each later exit path, the catch block
 * included.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_BX - 块实例破坏
    ///
    /// 核心目标：
    /// - 选中一个“块实例(InstanceObject)”
    /// - 破坏为组成块定义的基本几何/注释
    ///
    /// 实现思路：
    /// - 调用 InstanceObject.Explode 得到对象、属性和变换
    /// - 对每个对象 duplicate + transform 后加入文档，再删除原实例
    ///
    /// 破坏模式：
    /// - 提升到父级：只炸开当前一层
    /// - 替换到原位：连同嵌套块一起炸开（仅含嵌套块时可用）
    /// </summary>
    public class FENSABEX_BX : Command
    {
        public override string EnglishName => ql.sc.bC();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (doc == null) return Result.Failure;

            // undoRecord and undoOpen together let the catch block end the undo record only when
            // it was opened and has not yet been ended.
            uint undoRecord = 0;
            bool undoOpen = false;

            try
            {
                FENSABEX_BX_Config.Log(ql.sc.cK());

                // 1) 交互：选择一个块实例
                var go = new Rhino.Input.Custom.GetObject();
                go.SetCommandPrompt(ql.sc.ck());
                go.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
                go.GroupSelect = false;
                go.SubObjectSelect = false;
                go.EnableSelPrevious(false);
                go.Get();

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                {
                    FENSABEX_BX_Config.Log(ql.sc.au());
                    // Cancel or any other non-success result from the picker is handed back to
                    // Rhino unchanged.
                    return go.CommandResult();
                }

                var picked = go.Object(0).Object();
                if (picked == null)
                {
                    FENSABEX_BX_Config.Error(ql.sc.cL());
                    return Rhino.Commands.Result.Failure;
                }

                // The pick is filtered to instance references, but the cast is still checked, so a
                // non-instance object ends in Failure instead of an exception.
                var inst = picked as Rhino.DocObjects.InstanceObject;
                if (inst == null)
                {
                    FENSABEX_BX_Config.Error(ql.sc.cl());
                    return Rhino.Commands.Result.Failure;
                }

                var idef = inst.InstanceDefinition;
                if (idef == null || idef.IsDeleted)
                {
                    FENSABEX_BX_Config.Error(ql.sc.cM());
                    return Rhino.Commands.Result.Failure;
                }

                // An unnamed definition is shown with placeholder text rather than an empty name
                // in every later message.
                string defName = string.IsNullOrEmpty(idef.Name) ? ql.sc.Bd() : idef.Name;
                FENSABEX_BX_Config.Log(ql.sc.cm() + defName + ql.sc.cN() + idef.Index.ToString() + ql.sc.N());

                // 2) 预判可破坏性：链接块不可破坏
                if (idef.UpdateType == Rhino.DocObjects.InstanceDefinitionUpdateType.Linked
                    || idef.UpdateType == Rhino.DocObjects.InstanceDefinitionUpdateType.LinkedAndEmbedded)
                {
                    // An empty SourceArchive is replaced by placeholder text so the error line
                    // still reads sensibly.
                    string archive = string.IsNullOrEmpty(idef.SourceArchive) ? ql.sc.cn() : idef.SourceArchive;
                    FENSABEX_BX_Config.Error(ql.sc.CG() + defName + ql.sc.cO() + idef.UpdateType.ToString() + ql.sc.co() + archive);
                    FENSABEX_BX_Config.Hint(ql.sc.cP());
                    // Linked definitions end with Cancel rather than Failure, and this happens
                    // before any undo record exists.
                    return Rhino.Commands.Result.Cancel;
                }

                // 3) 检查是否含嵌套块
                bool hasNested = false;
                // Only the definition's direct members are scanned, and the loop stops at the
                // first InstanceObject; the resulting flag decides whether the dialog enables the
                // full-depth option.
                var defObjs = idef.GetObjects();
                if (defObjs != null)
                {
                    for (int i = 0; i < defObjs.Length; i++)
                    {
                        if (defObjs[i] is Rhino.DocObjects.InstanceObject)
                        {
                            hasNested = true;
                            break;
                        }
                    }
                }
                FENSABEX_BX_Config.Log(ql.sc.cp() + hasNested.ToString());

                string modeResult;
                using (var dlg = new FENSABEX_BX_ModeDialog(hasNested))
                {
                    modeResult = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
                }

                // A null or empty result means the dialog was cancelled.
                if (string.IsNullOrEmpty(modeResult))
                {
                    FENSABEX_BX_Config.Log(ql.sc.cQ());
                    return Rhino.Commands.Result.Cancel;
                }

                bool explodeNested;
                // The dialog closes with cJ for the all-levels button and cj for the outer-level
                // button, so these comparisons turn its string back into the Explode flag; any
                // other string fails before anything is changed.
                if (modeResult == ql.sc.cJ())
                    explodeNested = true;
                else if (modeResult == ql.sc.cj())
                    explodeNested = false;
                else
                {
                    FENSABEX_BX_Config.Error(ql.sc.cq() + modeResult);
                    return Rhino.Commands.Result.Failure;
                }

                FENSABEX_BX_Config.Log(ql.sc.cR() + modeResult + ql.sc.cr() + explodeNested.ToString() + ql.sc.N());

                // 4) Undo 包裹：包括删除原实例 + 添加炸开对象
                undoRecord = doc.BeginUndoRecord(ql.sc.bC());
                undoOpen = true;

                // 5) 炸开，获得对象、属性与变换
                Rhino.DocObjects.RhinoObject[] explode;
                Rhino.DocObjects.ObjectAttributes[] atts;
                Rhino.Geometry.Transform[] xforms;
                // With explodeNested set to true, the explode also splits nested instances; with
                // false, only the top level is split. The three out arrays are index-aligned, so
                // entry i of each describes the same piece.
                inst.Explode(explodeNested, out explode, out atts, out xforms);

                if (explode == null || explode.Length == 0)
                {
                    FENSABEX_BX_Config.Error(ql.sc.cS());
                    // The record is ended before returning because nothing has been added or
                    // deleted yet.
                    doc.EndUndoRecord(undoRecord);
                    undoOpen = false;
                    return Rhino.Commands.Result.Failure;
                }

                FENSABEX_BX_Config.Log(ql.sc.cs() + explode.Length.ToString() + ql.sc.cT());

                // 6) 将炸开对象加入文档（用 geometry.Transform(xform) 统一处理）
                var addedIds = new System.Collections.Generic.List<System.Guid>();
                int skipped = 0;

                // A failure at the geometry, transform or add step only increments skipped and
                // moves on, so one bad piece does not stop the rest; for example, 10 pieces with 2
                // failed adds give 8 ids and skipped = 2.
                for (int i = 0; i < explode.Length; i++)
                {
                    var gb = explode[i].Geometry;
                    var attr = atts[i];
                    if (gb == null)
                    {
                        FENSABEX_BX_Config.Error(ql.sc.ct() + i.ToString() + ql.sc.cU());
                        skipped++;
                        continue;
                    }

                    // The geometry is duplicated before transforming so the definition's own
                    // geometry stays untouched, and xforms[i] places the copy where the instance
                    // showed it.
                    var g2 = gb.Duplicate();
                    if (!g2.Transform(xforms[i]))
                    {
                        FENSABEX_BX_Config.Error(ql.sc.ct() + i.ToString() + ql.sc.cu());
                        skipped++;
                        continue;
                    }

                    // Missing attributes fall back to a new ObjectAttributes, so the piece is
                    // still added, with default attributes.
                    var attr2 = attr == null ? new Rhino.DocObjects.ObjectAttributes() : attr.Duplicate();
                    Guid id = doc.Objects.Add(g2, attr2);
                    if (id == Guid.Empty)
                    {
                        FENSABEX_BX_Config.Error(ql.sc.ct() + i.ToString() + ql.sc.cV());
                        skipped++;
                        continue;
                    }

                    addedIds.Add(id);
                }

                // 7) 删除原实例
                if (!doc.Objects.Delete(inst.Id, true))
                {
                    // Deletion runs even if some pieces were skipped; if it fails, both the
                    // instance and the added pieces remain and the command still reports Success.
                    FENSABEX_BX_Config.Error(ql.sc.cv() + inst.Id.ToString() + ql.sc.cW());
                    // 文档可能状态不一致，但仍尽量保持可用：不回滚（Undo 会兜底）
                    FENSABEX_BX_Config.Hint(ql.sc.cw());
                }

                // Ending the record here groups every add and the delete into one undo step.
                doc.EndUndoRecord(undoRecord);
                undoOpen = false;

                doc.Views.Redraw();

                // The summary reports the chosen mode string, the number of pieces added, the
                // number skipped and the definition name.
                RhinoApp.WriteLine(ql.sc.cX() + modeResult + ql.sc.cx() + addedIds.Count.ToString() + ql.sc.cY() + skipped.ToString() + ql.sc.cy() + defName + ql.sc.cb());

                return Rhino.Commands.Result.Success;
            }
            catch (Exception ex)
            {
                // Only an open record is ended here; an exception thrown before BeginUndoRecord
                // leaves undoOpen false.
                if (undoOpen && undoRecord != 0)
                {
                    doc.EndUndoRecord(undoRecord);
                }
                FENSABEX_BX_Config.Error(ex.Message);
                FENSABEX_BX_Config.Hint(ql.sc.cZ());
                return Rhino.Commands.Result.Failure;
            }
        }
    }
}
