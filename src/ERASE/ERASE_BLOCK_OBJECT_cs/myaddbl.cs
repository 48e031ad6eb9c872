/*
 * Removes a picked nested member from a block definition, either from the definition that holds it
 * or from the outer block's definition. Locked layers stay unlocked for the whole command. The
 * command picks a nested member and asks for intent. It then rebuilds the chosen definition by
 * copying each member except the ones to remove, and hands the remainder to ModifyGeometry. That
 * call replaces the contents shared by every instance of the definition.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System.Collections.Generic;

namespace VELBEREX
{
    public class FENSABEX_ERASE_BLOCK_OBJECT : Command
    {
        public override string EnglishName => ql.sc.t();

        protected override Result RunCommand(RhinoDoc doc, Rhino.Commands.RunMode mode)
        {
            // The using declaration disposes at the end of RunCommand, so layers are relocked on
            // every return, including after a caught exception.
            using var unlock = new FENSABEX_ADDBL_LockDance(doc);
            try
            {
                var pick = FENSABEX_ADDBL_Common.PickNested(doc, ql.sc.W());
                if (pick == null)
                    return Result.Cancel;

                // Cancel also comes back when AskIntent refuses a definition with one or fewer
                // members.
                var intent = FENSABEX_ADDBL_Common.AskIntent(pick, ql.sc.w());
                if (intent == FENSABEX_ADDBL_Common.IntentChoice.Cancel)
                    return Result.Cancel;

                if (intent == FENSABEX_ADDBL_Common.IntentChoice.LeafOnly)
                {
                    // 親定義から leaf 部材を除外して再登録
                    var def = pick.LeafDef;
                    var newGeo = new List<GeometryBase>();
                    var newAttr = new List<ObjectAttributes>();
                    foreach (var obj in def.GetObjects())
                    {
                        // Members are matched by Id. Geometry and attributes are added in the same
                        // order, so the two lists stay index-aligned for ModifyGeometry.
                        if (obj.Id == pick.Leaf.Id)
                            continue;
                        newGeo.Add(obj.Geometry);
                        newAttr.Add(obj.Attributes);
                    }
                    if (!doc.InstanceDefinitions.ModifyGeometry(def.Index, newGeo, newAttr))
                    {
                        FENSABEX_ADDBL_Msg.Error(ql.sc.X(), ql.sc.x());
                        return Result.Failure;
                    }
                    FENSABEX_ADDBL_Msg.Info(ql.sc.Y() + def.Name + ql.sc.E());
                }
                else // WholeBlock
                {
                    // This branch edits the outer block's definition rather than the leaf's own.
                    var def = pick.Outer.InstanceDefinition;
                    var newGeo = new List<GeometryBase>();
                    var newAttr = new List<ObjectAttributes>();
                    bool erasedOne = false;
                    foreach (var obj in def.GetObjects())
                    {
                        // When the leaf is itself an instance, only that exact member is dropped
                        // by Id.
                        if (pick.IsLeafInstance)
                        {
                            if (obj.Id == pick.Leaf.Id)
                            {
                                erasedOne = true;
                                continue;
                            }
                        }
                        else
                        {
                            // Otherwise every nested instance of the leaf's definition is dropped;
                            // for example, three references to it in the outer definition all
                            // disappear.
                            if (obj is InstanceObject oi && oi.InstanceDefinition.Index == pick.LeafDef.Index)
                            {
                                erasedOne = true;
                                continue;
                            }
                            // A leaf lying directly in the outer definition is dropped by its own
                            // Id.
                            if (pick.IsLeafInOuterDef && obj.Id == pick.Leaf.Id)
                            {
                                erasedOne = true;
                                continue;
                            }
                        }
                        newGeo.Add(obj.Geometry);
                        newAttr.Add(obj.Attributes);
                    }
                    // When nothing matched, the definition is left unchanged and the command
                    // reports a cancel.
                    if (!erasedOne)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.y());
                        return Result.Cancel;
                    }
                    if (!doc.InstanceDefinitions.ModifyGeometry(def.Index, newGeo, newAttr))
                    {
                        FENSABEX_ADDBL_Msg.Error(ql.sc.Z(), ql.sc.x());
                        return Result.Failure;
                    }
                    FENSABEX_ADDBL_Msg.Info(ql.sc.z() + def.Name + ql.sc.E());
                }
                // Redraw so every instance shows its changed definition.
                doc.Views.Redraw();
                return Rhino.Commands.Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.t(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
