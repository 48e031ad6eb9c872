// =============================================================================
// FENSABEX_CLB.cs
// -----------------------------------------------------------------------------
// Purpose: Clone a block (InstanceDefinition) under a new name and place an
//          instance of the new definition.
//
// Flow: pick block -> propose an available name -> confirm in dialog ->
//       duplicate definition under the new name -> add an instance with the
//       picked INSERT's transform -> run the placement script from its base
//       point (the new instance is removed again if the script fails).
// =============================================================================

using System;
using System.Collections.Generic;
using System.Globalization;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    [CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_CLB : Command
    {
        public override string EnglishName { get { return ql.sc.bd(); } }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // Normalize to ActiveDoc: RhinoApp.RunScript below targets
                // ActiveDoc, so definition/object operations stay on the SAME doc
                // as that script run.
                RhinoDoc rdoc = RhinoDoc.ActiveDoc ?? doc;
                if (rdoc == null) { FENSABEX_CLB_Msg.Error(ql.sc.dF(), ql.sc.r()); return Result.Failure; }

                // --- 1. Pick one INSERT (block) ---
                GetObject goPick = new GetObject();
                goPick.SetCommandPrompt(ql.sc.df());
                goPick.GeometryFilter = ObjectType.InstanceReference;
                goPick.SubObjectSelect = false;
                goPick.AcceptNothing(false);
                if (goPick.Get() != GetResult.Object)
                {
                    FENSABEX_CLB_Msg.Info(ql.sc.dG());
                    return Result.Cancel;
                }
                InstanceObject inst = goPick.Object(0).Object() as InstanceObject;
                if (inst == null) { FENSABEX_CLB_Msg.Error(ql.sc.dg(), ql.sc.dH()); return Result.Failure; }

                InstanceDefinition def = inst.InstanceDefinition;
                if (def == null) { FENSABEX_CLB_Msg.Error(ql.sc.dg(), ql.sc.dh()); return Result.Failure; }

                // Linked definition cannot be duplicated
                if (def.UpdateType != InstanceDefinitionUpdateType.Static)
                {
                    FENSABEX_CLB_Msg.Hint(ql.sc.dI());
                    return Result.Cancel;
                }

                string oldName = def.Name;
                string nextName = FENSABEX_CLB_NameResolver.FindAvailable(oldName, rdoc);
                if (nextName == null)
                {
                    FENSABEX_CLB_Msg.Error(ql.sc.di(), ql.sc.dJ() + FENSABEX_CLB_VAR.MAX_SUFFIX_ITERATIONS + ql.sc.dj());
                    return Result.Failure;
                }

                // --- 2. Rename dialog (Eto) ---
                FENSABEX_CLB_Dialog dlg = new FENSABEX_CLB_Dialog(oldName, nextName, rdoc);
                if (!dlg.ShowModal(RhinoEtoApp.MainWindow)) { FENSABEX_CLB_Msg.Info(ql.sc.dK()); return Result.Cancel; }
                string newName = dlg.ResultName;

                // --- 3. Duplicate the definition geometry into a new definition ---
                RhinoObject[] srcObjects = def.GetObjects();
                List<GeometryBase> lstGeometry = new List<GeometryBase>();
                List<ObjectAttributes> lstAttributes = new List<ObjectAttributes>();
                foreach (RhinoObject srcObj in srcObjects)
                {
                    lstGeometry.Add(srcObj.Geometry.Duplicate());
                    lstAttributes.Add(srcObj.Attributes.Duplicate());
                }

                int newIdx = rdoc.InstanceDefinitions.Add(newName, ql.sc.dk() + oldName, Point3d.Origin, lstGeometry, lstAttributes);
                if (newIdx < 0)
                {
                    FENSABEX_CLB_Msg.Error(ql.sc.dL(), ql.sc.dl() + newIdx.ToString() + ql.sc.dM());
                    return Result.Failure;
                }

                // --- 4. Add an instance of the new definition at the picked INSERT's transform ---
                Transform xform = inst.InstanceXform;
                Guid newId = rdoc.Objects.AddInstanceObject(newIdx, xform);
                if (newId == Guid.Empty)
                {
                    FENSABEX_CLB_Msg.Error(ql.sc.dm(), ql.sc.CM());
                    rdoc.InstanceDefinitions.Delete(newIdx, true, true);
                    return Result.Failure;
                }

                // --- 5. Run the placement script from the base point ---
                Point3d basePoint = xform * Point3d.Origin;
                CultureInfo inv = CultureInfo.InvariantCulture;
                string sBasePoint = basePoint.X.ToString(inv) + ql.sc.af() + basePoint.Y.ToString(inv) + ql.sc.af() + basePoint.Z.ToString(inv);

                rdoc.Objects.UnselectAll();
                rdoc.Objects.Select(newId);
                if (!RhinoApp.RunScript(ql.sc.aG() + sBasePoint, false))
                {
                    rdoc.Objects.Delete(newId, true);
                    RhinoApp.RunScript(ql.sc.CA(), false);
                    FENSABEX_CLB_Msg.Info(ql.sc.dN());
                    return Result.Cancel;
                }
                rdoc.Objects.UnselectAll();

                // --- completion ---
                FENSABEX_CLB_Msg.Info(ql.sc.dn() + oldName + ql.sc.dO() + newName + ql.sc.E());
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_CLB_Msg.Error(ql.sc.@do(), ex.GetType().Name + ql.sc.dP() + ex.Message);
                return Result.Failure;
            }
        }
    }
}
