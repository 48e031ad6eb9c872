/*
 * Labels each picked block instance with its definition's name. The user picks block instances,
 * and the active viewport's construction plane fixes where each label goes. The current dimension
 * style's scale sets the text height, and the working layer is found or created. All added text is
 * wrapped in one undo record. For each instance, the bounding box is measured in
 * construction-plane coordinates, and a middle-centered text is placed centered below it. Picks
 * that cannot be labelled are counted as skipped rather than stopping the loop, and the totals are
 * printed at the end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;
using Rhino.Display;


namespace VELBEREX
{
    public class FENSABEX_BED : Command
    {
        public override string EnglishName => ql.sc.aT();
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (doc == null) return Result.Failure;
            // These two values let the catch block close the undo record only if it was actually
            // begun, and only once.
            uint undoRecord = 0;
            bool undoOpen = false;
            try
            {
                FENSABEX_BED_Config.Log(ql.sc.at());
                GetObject go = new GetObject();
                go.SetCommandPrompt(ql.sc.aU());
                go.GeometryFilter = ObjectType.InstanceReference;
                go.GroupSelect = false;
                go.SubObjectSelect = false;
                // The minimum of one and maximum of zero mean at least one object with no upper
                // limit. Only instance references can be picked, with group and subobject
                // selection turned off.
                go.GetMultiple(1, 0);
                if (go.CommandResult() != Result.Success)
                {
                    FENSABEX_BED_Config.Log(ql.sc.au());
                    return go.CommandResult();
                }

                int count = go.ObjectCount;
                if (count <= 0) { FENSABEX_BED_Config.Log(ql.sc.aV()); return Result.Nothing; }
                FENSABEX_BED_Config.Log(ql.sc.av() + count + ql.sc.aW());

                RhinoView view = doc.Views.ActiveView;
                if (view == null) { FENSABEX_BED_Config.Error(ql.sc.aA()); return Result.Failure; }
                // The text position is derived from the active viewport's construction plane:
                // centered along its X axis and offset below the block's plan bbox along its Y axis.
                Plane cplane = view.ActiveViewport.ConstructionPlane();
                FENSABEX_BED_Config.Log(ql.sc.aw());
                FENSABEX_BED_Config.Log(ql.sc.aX() + cplane.Origin);
                FENSABEX_BED_Config.Log(ql.sc.ax() + cplane.XAxis);
                FENSABEX_BED_Config.Log(ql.sc.aY() + cplane.YAxis);
                FENSABEX_BED_Config.Log(ql.sc.ay() + cplane.ZAxis);

                DimensionStyle dimstyle = doc.DimStyles.Current;
                if (dimstyle == null) { FENSABEX_BED_Config.Error(ql.sc.aZ()); return Result.Failure; }
                double dimScale = dimstyle.DimensionScale;
                // A scale of zero or less is replaced by 1, so the division that follows never
                // divides by zero or flips the text height's sign.
                if (dimScale <= 0.0)
                {
                    FENSABEX_BED_Config.Log(ql.sc.az() + dimScale + ql.sc.BA());
                    dimScale = 1.0;
                }

                double finalHeightDoc = global::UnitConversion.MillimeterScale.ToModelUnits(doc, FENSABEX_BED_Config.FENSABEX_BED_VAR_TextHeightFinal);
                double dist = global::UnitConversion.MillimeterScale.ToModelUnits(doc, FENSABEX_BED_Config.FENSABEX_BED_VAR_TextDistance);
                // The text height is divided by the dimension scale so that TextHeight times
                // DimensionScale gives the millimeter target. For example, in a millimeter
                // document with scale 10, 50 / 10 = 5, which scales back to 50.
                double commandHeightDoc = finalHeightDoc / dimScale;
                FENSABEX_BED_Config.Log(ql.sc.Ba() + dimScale + ql.sc.BB() + commandHeightDoc + ql.sc.Bb() + finalHeightDoc + ql.sc.N());
                // ----- 3) Ensure working layer -----
                int layerIndex = FENSABEX_BED_Config.FENSABEX_BED_EnsureLayer(doc);
                // A layer failure returns before the undo record is opened, so there is nothing to
                // close.
                if (layerIndex < 0) return Result.Failure;

                // ----- 4) Wrap everything in an undo record -----
                undoRecord = doc.BeginUndoRecord(ql.sc.aT());
                undoOpen = true;

                List<Guid> added = new List<Guid>();
                int skipped = 0;

                // Every failure inside this loop increments skipped and continues, so one bad pick
                // does not prevent labels on the others.
                for (int pick = 0; pick < count; pick++)
                {
                    RhinoObject obj = go.Object(pick).Object();
                    if (obj == null) { skipped++; continue; }
                    InstanceObject io = obj as InstanceObject;
                    if (io == null)
                    {
                        FENSABEX_BED_Config.Log(ql.sc.BC() + pick + ql.sc.Bc());
                        skipped++;
                        continue;
                    }

                    InstanceDefinition def = io.InstanceDefinition;
                    if (def == null || def.IsDeleted)
                    {
                        FENSABEX_BED_Config.Log(ql.sc.BD() + pick + ql.sc.Bc())
                            ; skipped++; continue;
                    }

                    string defName = def.Name ?? ql.sc.J();
                    if (string.IsNullOrEmpty(defName)) defName = ql.sc.Bd();

                    // The box is computed in construction-plane coordinates, so Min and Max are
                    // plane-local x, y and z values, and PointAt below maps them back to world
                    // space.
                    BoundingBox bb = io.Geometry.GetBoundingBox(cplane);
                    if (!bb.IsValid) { FENSABEX_BED_Config.Log(ql.sc.BE() + pick + ql.sc.Be() + defName + ql.sc.BF())
                            ; skipped++; continue; }
                    double centerX = (bb.Min.X + bb.Max.X) / 2.0;
                    // For example, if a millimeter document has bb.Min.Y = 0, dist is 300 and the
                    // label anchor sits at plane y = -300, below the block in plan.
                    double targetY = bb.Min.Y - dist;
                    double originZ = bb.Min.Z;

                    Point3d anchor = cplane.PointAt(centerX, targetY, originZ);
                    // The text plane keeps the construction plane's axes, so labels read parallel
                    // to the plane the user is working in.
                    Plane textPlane = new Plane(anchor, cplane.XAxis, cplane.YAxis);
                    TextEntity te = TextEntity.Create(defName, textPlane, dimstyle, false, 0.0, 0.0);
                    if (te == null) { FENSABEX_BED_Config.Error(ql.sc.Bf() + defName + ql.sc.E())
                            ; skipped++; continue; }
                    te.TextHeight = commandHeightDoc;
                    te.DimensionScale = dimScale;
                    // With MiddleCenter justification the anchor is the text's center, so the
                    // label is centered under the block's midpoint in X.
                    te.Justification = TextJustification.MiddleCenter;

                    ObjectAttributes oa = new ObjectAttributes();
                    oa.LayerIndex = layerIndex;
                    oa.ColorSource = ObjectColorSource.ColorFromLayer;

                    Guid newId = doc.Objects.AddText(te, oa);
                    if (newId == Guid.Empty) { FENSABEX_BED_Config.Error(ql.sc.BG() + defName + ql.sc.E())
                            ; skipped++; continue; }
                    added.Add(newId);
                    FENSABEX_BED_Config.Log(ql.sc.Bg() + defName + ql.sc.BH() + anchor);
                }

                // The undo record is closed before the redraw, and undoOpen is cleared so the
                // catch block cannot end it a second time.
                doc.EndUndoRecord(undoRecord);
                undoOpen = false;
                doc.Views.Redraw();
                RhinoApp.WriteLine(ql.sc.Bh() + added.Count + ql.sc.BI() + skipped + ql.sc.Bc());
                return Result.Success;
            }
            catch (Exception ex)
            {
                // Closing the record here keeps any labels added before the exception inside a
                // single undo step.
                if (undoOpen && undoRecord != 0) doc.EndUndoRecord(undoRecord);
                FENSABEX_BED_Config.Error(ex.Message);
                FENSABEX_BED_Config.Hint(ql.sc.Bi());
                return Result.Failure;
            }
        }
    }
}
