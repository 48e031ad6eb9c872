using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;
using Rhino.Display;

namespace VELBEREX
{
    public class FENSABEX_MOVE_BLOCK_OBJECT : Command
    {
        public override string EnglishName => ql.sc.u();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            using (new FENSABEX_ADDBL_LockDance(doc))
            {
                try
                {
                    // 1) Pick a BlockObject (nested or an InstanceObject)
                    FENSABEX_ADDBL_PickResult pick = FENSABEX_ADDBL_Common.PickNested(doc, ql.sc.aI());
                    // A null pick ends the command as cancelled.
                    if (pick == null) return Result.Cancel;

                    // 2) Ask intent: this specific instance only, or the whole block definition
                    FENSABEX_ADDBL_Common.IntentChoice intent = FENSABEX_ADDBL_Common.AskIntent(pick, ql.sc.ai());
                    if (intent == FENSABEX_ADDBL_Common.IntentChoice.Cancel) return Result.Cancel;

                    // 3) Compute reference point: the leaf's bbox midpoint (projected on current CPlane)
                    RhinoView view = doc.Views.ActiveView;
                    // The reference point depends on the active CPlane, so without an active view
                    // there is nothing to measure against.
                    if (view == null) { FENSABEX_ADDBL_Msg.Hint(ql.sc.aA()); return Result.Failure; }
                    Plane cPlane = view.ActiveViewport.ConstructionPlane();

                    Point3d refPt;
                    // The duplicate is moved into world space so the definition's own geometry is
                    // not altered by measuring it.
                    GeometryBase worldLeafGeo = pick.Leaf.Geometry.Duplicate();
                    worldLeafGeo.Transform(FENSABEX_ADDBL_Common.GetLeafToWorldXform(pick));

                    // The box is expressed in CPlane coordinates, so its midpoint is mapped back
                    // through PointAt, e.g. Min (0,0,0) and Max (10,4,2) give PointAt(5,2,1).
                    BoundingBox bb = worldLeafGeo.GetBoundingBox(cPlane);
                    if (bb.IsValid)
                        refPt = cPlane.PointAt((bb.Min.X + bb.Max.X) / 2.0, (bb.Min.Y + bb.Max.Y) / 2.0,
                                               (bb.Min.Z + bb.Max.Z) / 2.0);
                    else
                    {
                        // Fallback: use the world-space bbox center
                        BoundingBox bb3 = worldLeafGeo.GetBoundingBox(true);
                        if (!bb3.IsValid) { FENSABEX_ADDBL_Msg.Error(ql.sc.q(), ql.sc.ad()); return Result.Failure; }
                        refPt = bb3.Center;
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.aE());
                    }
                    FENSABEX_ADDBL_Msg.Info(ql.sc.aJ() + refPt.ToString());

                    // 4) GetPoint for the new position — anchored at the leaf's bbox center
                    GetPoint gp = new GetPoint();
                    gp.SetCommandPrompt(ql.sc.aj());
                    // Snapping to refPt and the rubber-band line make the offset read from the
                    // same point used to compute the translation.
                    gp.SetBasePoint(refPt, true);
                    gp.DrawLineFromPoint(refPt, true);
                    gp.Get();
                    if (gp.CommandResult() != Result.Success) return Result.Cancel;

                    // This translation is in world space and has to be converted before it is
                    // applied inside any definition.
                    Vector3d translation = gp.Point() - refPt;

                    if (intent == FENSABEX_ADDBL_Common.IntentChoice.LeafOnly)
                    {
                        // Convert the leaf-level translation into the leaf's def-local space
                        // and translate the matching geometry in its def
                        Transform leafToWorld = FENSABEX_ADDBL_Common.GetLeafToWorldXform(pick);
                        if (!leafToWorld.TryGetInverse(out Transform worldToLeaf))
                        { FENSABEX_ADDBL_Msg.Error(ql.sc.aK(), ql.sc.ak()); return Result.Failure; }
                        Vector3d defLocalTranslation = translation;
                        // Vector transforms ignore the translation part, so only rotation and
                        // scale of the nesting chain are undone, e.g. a leaf placed at scale 2
                        // turns a world move of 10 into 5.
                        defLocalTranslation.Transform(worldToLeaf);

                        InstanceDefinition leafDef = pick.LeafDef;
                        List<GeometryBase> newGeoms = new List<GeometryBase>();
                        List<ObjectAttributes> newAttrs = new List<ObjectAttributes>();

                        // Every object of the leaf's definition is re-added because ModifyGeometry
                        // replaces the full list; only the one matching the picked leaf's Id is
                        // moved.
                        foreach (RhinoObject obj in leafDef.GetObjects())
                        {
                            GeometryBase g = obj.Geometry.Duplicate();
                            // Move the picked leaf in its def
                            if (obj.Id == pick.Leaf.Id)
                            {
                                g.Transform(Transform.Translation(defLocalTranslation));
                            }
                            newGeoms.Add(g); newAttrs.Add(obj.Attributes);
                        }

                        if (!doc.InstanceDefinitions.ModifyGeometry(leafDef.Index, newGeoms, newAttrs))
                        { FENSABEX_ADDBL_Msg.Error(ql.sc.aK(), ql.sc.x()); return Result.Failure; }
                    }
                    else if (intent == FENSABEX_ADDBL_Common.IntentChoice.WholeBlock)
                    {
                        // Translate every object in the outer def's geometry list that belongs to leafDef
                        // Simplest approach: convert to outer-def-local and translate InstanceReferenceGeometry entries
                        // and, when the leaf sits directly in the outer def, the matching geometry entries.
                        Transform defToWorld = pick.Outer.InstanceXform; // outer-def's instance xform placed it in modelspace
                        if (!defToWorld.TryGetInverse(out Transform worldToDef))
                        { FENSABEX_ADDBL_Msg.Error(ql.sc.aL(), ql.sc.al()); return Result.Failure; }
                        Vector3d defLocTranslation = translation;
                        // Only the outer instance's placement is inverted here, so the vector ends
                        // up in the outer definition's coordinates.
                        defLocTranslation.Transform(worldToDef);

                        InstanceDefinition defOuter = pick.Outer.InstanceDefinition;
                        List<GeometryBase> newGeoms = new List<GeometryBase>();
                        List<ObjectAttributes> newAttrs = new List<ObjectAttributes>();

                        foreach (RhinoObject obj in defOuter.GetObjects())
                        {
                            // InstanceReferenceGeometry = an instance placed directly in the outer def (the thing we're in)
                            if (obj is InstanceObject innerInst &&
                                innerInst.InstanceDefinition.Index == pick.LeafDef.Index)
                            {
                                // Move this instance reference
                                newGeoms.Add(new InstanceReferenceGeometry(
                                    innerInst.InstanceDefinition.Id,
                                    Transform.Translation(defLocTranslation) * innerInst.InstanceXform));
                                newAttrs.Add(obj.Attributes);
                            }
                            // Geometry object in the outer def — if it has the Id of the leaf
                            // we picked, it's the leaf itself
                            // — translate it so the geometry in the outer def moves
                            else if (pick.IsLeafInOuterDef && obj.Id == pick.Leaf.Id)
                            {
                                var g = obj.Geometry.Duplicate();
                                g.Transform(Transform.Translation(defLocTranslation));
                                newGeoms.Add(g); newAttrs.Add(obj.Attributes);
                            }
                            else
                            {
                                // Everything else is passed through unchanged so the replaced list
                                // keeps the rest of the outer definition intact.
                                newGeoms.Add(obj.Geometry);
                                newAttrs.Add(obj.Attributes);
                            }
                        }

                        if (!doc.InstanceDefinitions.ModifyGeometry(defOuter.Index, newGeoms, newAttrs))
                        { FENSABEX_ADDBL_Msg.Error(ql.sc.aL(), ql.sc.x()); return Result.Failure; }
                    }

                    FENSABEX_ADDBL_Msg.Info(ql.sc.aM());
                    doc.Views.Redraw();
                    return Result.Success;
                }
                catch (Exception ex) { FENSABEX_ADDBL_Msg.Error(ql.sc.u(), ex.Message); return Result.Failure; }
            }
        }
    }
}
