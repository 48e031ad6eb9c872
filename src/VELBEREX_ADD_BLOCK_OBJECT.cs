using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;

namespace VELBEREX
{
    public class FENSABEX_ADD_BLOCK_OBJECT : Command
    {
        public override string EnglishName => ql.sc.T();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            using (new FENSABEX_ADDBL_LockDance(doc))
            {
            try
            {
                // 1) Select geometry to merge
                GetObject goSel = new GetObject();
                goSel.SetCommandPrompt(ql.sc.am());
                goSel.GeometryFilter = ObjectType.AnyObject;
                goSel.SubObjectSelect = false;
                goSel.GroupSelect = true;
                // At least one object is required and 0 as the maximum leaves the count unbounded;
                // group picks expand to their members.
                goSel.GetMultiple(1, 0);
                if (goSel.CommandResult() != Result.Success) return Result.Cancel;

                List<RhinoObject> toAdd = new List<RhinoObject>();
                for (int i = 0; i < goSel.ObjectCount; i++)
                {
                    RhinoObject obj = goSel.Object(i).Object();
                    // Block instances are skipped with a hint rather than nested, so only
                    // non-instance objects are merged into the definition.
                    if (obj is InstanceObject)
                    {
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.aN()); continue;
                    }
                    toAdd.Add(obj);
                }
                // If every pick was an instance, nothing is left to merge and the command stops
                // before asking for a target.
                if (toAdd.Count == 0) { FENSABEX_ADDBL_Msg.Hint(ql.sc.an()); return Result.Cancel; }

                // 2) Select target Block Object
                GetObject goBO = new GetObject();
                goBO.SetCommandPrompt(ql.sc.aO());
                goBO.GeometryFilter = ObjectType.InstanceReference;
                goBO.SubObjectSelect = false;
                goBO.GetMultiple(1, 1);
                if (goBO.CommandResult() != Result.Success) return Result.Cancel;

                InstanceObject target = goBO.Object(0).Object() as InstanceObject;
                if (target == null) { FENSABEX_ADDBL_Msg.Hint(ql.sc.ao()); return Result.Cancel; }

                InstanceDefinition def = target.InstanceDefinition;
                // Linked definitions take their content from the source archive named in the hint,
                // so they are refused instead of edited here.
                if (def.UpdateType == InstanceDefinitionUpdateType.Linked ||
                    def.UpdateType == InstanceDefinitionUpdateType.LinkedAndEmbedded)
                {
                    FENSABEX_ADDBL_Msg.Hint(ql.sc.d() + def.SourceArchive + ql.sc.E());
                    return Result.Cancel;
                }

                // 3) Build a world -> local-def transform
                Transform defToWorld = target.InstanceXform;
                // A singular placement, such as zero scale on one axis, has no inverse, so picked
                // world geometry cannot be mapped into definition space.
                if (!defToWorld.TryGetInverse(out Transform worldToDef))
                { FENSABEX_ADDBL_Msg.Error(ql.sc.P(), ql.sc.aP()); return Result.Failure; }

                // 4) Merge: current def objects + picked objects (converted to def-local)
                List<GeometryBase> newGeoms = new List<GeometryBase>();
                List<ObjectAttributes> newAttrs = new List<ObjectAttributes>();
                // ModifyGeometry replaces the whole definition content, so existing objects must
                // be carried over first or they would vanish.
                foreach (RhinoObject obj in def.GetObjects()) { newGeoms.Add(obj.Geometry); newAttrs.Add(obj.Attributes); }

                List<Guid> toDelete = new List<Guid>();
                foreach (RhinoObject obj in toAdd)
                {
                    // The duplicate is transformed, leaving the world object untouched until it is
                    // deleted.
                    GeometryBase g = obj.Geometry.Duplicate();
                    g.Transform(worldToDef);
                    newGeoms.Add(g);
                    newAttrs.Add(obj.Attributes.Duplicate());
                    toDelete.Add(obj.Id);
                }

                // Originals are deleted only after this succeeds, so a failed modify leaves the
                // user's geometry where it was.
                if (!doc.InstanceDefinitions.ModifyGeometry(def.Index, newGeoms, newAttrs))
                { FENSABEX_ADDBL_Msg.Error(ql.sc.P(), ql.sc.x()); return Result.Failure; }

                foreach (Guid id in toDelete) doc.Objects.Delete(id, true);// it removes the standalone objects so they only live inside the definition

                FENSABEX_ADDBL_Msg.Info(ql.sc.ap() + toDelete.Count + ql.sc.aQ() + def.Name + ql.sc.E());
                doc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex) { FENSABEX_ADDBL_Msg.Error(ql.sc.T(), ex.Message); return Result.Failure; }
            }
        }
    }
}
