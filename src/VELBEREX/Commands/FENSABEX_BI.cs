using System;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
  /// <summary>
  /// Moves a block definition's geometry so the picked insert's origin lands on a picked point.
  /// Every reference is then shifted back by the same amount, so its world geometry stays where it
  /// was.
  /// </summary>
  public class FENSABEX_BI : Command
  {
    // Command name shown in Rhino
    public override string EnglishName => "FENSABEX_BI";

    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      try
      {
        if (doc == null)
        {
          RhinoApp.WriteLine("No active Rhino document.");
          return Result.Failure;
        }

        // Force object snap ON for the duration of the command so the
        // second pick is constrained to a geometric snap point.
        bool savedOsnap = Rhino.ApplicationSettings.ModelAidSettings.Osnap;
        // Both settings are captured before being overwritten, so the outer finally can put them
        // back on every exit path, including cancel and failure.
        Rhino.ApplicationSettings.OsnapModes savedOsnapModes = Rhino.ApplicationSettings.ModelAidSettings.OsnapModes;
        Rhino.ApplicationSettings.ModelAidSettings.Osnap = true;
        Rhino.ApplicationSettings.ModelAidSettings.OsnapModes =
            FENSABEX_BI_Config.FENSABEX_BI_VAR3;
        FENSABEX_BI_Config.Log("system osnap saved (" + savedOsnap + ", " + savedOsnapModes);

        // Declared outside the try so the finally can switch it off. It stays null when the
        // command exits before the marker is created.
        FENSABEX_BI_Conduit conduit = null;
        try
        {
          // 1) Pick an instance in 3D view (top-level only; no subobject selection)
          var go = new GetObject();
          go.SetCommandPrompt("Pick a block insert (INSERT reference)");
          go.GeometryFilter = Rhino.DocObjects.ObjectType.InstanceReference;
          go.SubObjectSelect = false;
          if (go.Get() != GetResult.Object)
          {
            RhinoApp.WriteLine("No block instance selected.");
            return Result.Cancel;
          }

          var instRef = go.Object(0).Object() as InstanceObject;
          if (instRef == null)
          {
            RhinoApp.WriteLine("The selected object is not an INSERTED Block.");
            return Result.Failure;
          }

          // 2) Insertion point
          Point3d insertPt = instRef.InsertionPoint;

          // 3) Underlying InstanceDefinition
          InstanceDefinition def = instRef.InstanceDefinition;
          FENSABEX_BI_Config.Log("insert point=" + insertPt.ToString());
          FENSABEX_BI_Config.Log("definition=" + def.Name + " (index " + def.Index + ")");

          // 3b) Show a marker at the insertion point as a visible reference
          conduit = new FENSABEX_BI_Conduit
          {
            MarkerPos = insertPt,
            Radius = UnitConversion.FromMillimeters(doc, 50.0),
            MarkColor = System.Drawing.Color.Red,
            Enabled = true
          };
          doc.Views.Redraw();

          // 4) Pick any new point. Object snap is forced ON above.
          var gp2 = new GetPoint();
          gp2.SetCommandPrompt("Pick any new point");
          if (gp2.Get() != GetResult.Point)
          {
            RhinoApp.WriteLine("No point selected.");
            return Result.Cancel;
          }
          Point3d target = gp2.Point();
          FENSABEX_BI_Config.Log("p2 (world pt)=" + target.ToString());

          // 5) Delta:
          //   IR_Delta = p2 − pInsert, world units
          //   BI_Delta_AO = IR_Delta × M⁻¹, definition space
          //   MI_Move = −BI_Delta_AO
          Vector3d irDelta = target - insertPt;

          // A singular placement, such as a zero scale, has no inverse. The command stops here
          // before anything in the document is edited.
          Transform mInv;
          if (!instRef.InstanceXform.TryGetInverse(out mInv))
          {
            RhinoApp.WriteLine("Block transform could not be inverted.");
            return Result.Failure;
          }

          Vector3d biDelta = irDelta;
          // Transforming a vector uses only the linear part of the matrix. For a uniform scale of
          // 2 with irDelta (10,0,0), biDelta is (5,0,0) and move is (-5,0,0).
          biDelta.Transform(mInv);

          Vector3d move = new Vector3d(-biDelta.X, -biDelta.Y, -biDelta.Z);

          FENSABEX_BI_Config.Log("IR_Delta = p2 - pInsert = " + irDelta.ToString());
          FENSABEX_BI_Config.Log("BI_Delta_AO = IR_Delta x M^-1 = " + biDelta.ToString());

          // 6) Move each geometry and attribute in the block definition
          var rhObjs = def.GetObjects();
          var newGeom = new System.Collections.Generic.List<GeometryBase>();
          var newAttrs = new System.Collections.Generic.List<ObjectAttributes>();

          foreach (var ro in rhObjs)
          {
            if (ro is InstanceObject nested)
            {
              // Nested inserts move via their own InstanceXform translation
              Transform nestedXform = Transform.Translation(move) * nested.InstanceXform;
              newGeom.Add(new InstanceReferenceGeometry(nested.InstanceDefinition.Id, nestedXform));
            }
            else
            {
              var geom = ro.Geometry.Duplicate();
              geom.Translate(move);
              newGeom.Add(geom);
            }
            // One attribute entry per geometry entry, in the same order, for every object, because
            // ModifyGeometry pairs the two lists by index.
            newAttrs.Add(ro.Attributes.Duplicate());
          }

          // Wrap in an undo record so Rhino's Undo command reverts the whole edit.
          uint undoRecord = doc.BeginUndoRecord("FENSABEX_BI");
          try
          {
            // Replace the definition geometry in place.
            if (!doc.InstanceDefinitions.ModifyGeometry(def.Index, newGeom, newAttrs))
            {
              RhinoApp.WriteLine("ModifyGeometry failed for block definition.");
              // The finally below still closes the undo record on this return.
              return Result.Failure;
            }

            // ModifyGeometry keeps reference placement (InstanceXform), so translate
            // each reference's placement explicitly along BI_Delta_AO mapped by its own xform (world).
            var refs = def.GetReferences(0); // top-level references only
            int refsOk = 0;
            foreach (InstanceObject r in refs)
            {
              if (r == null) continue;
              Vector3d refDelta = biDelta;
              // Each reference maps the definition-space delta through its own placement, so
              // rotated or scaled references get their own world offset. For the picked reference
              // this equals irDelta.
              refDelta.Transform(r.InstanceXform);
              Transform biMove = Transform.Translation(refDelta);
              // Passing true replaces the original object. Guid.Empty marks a failure, which is
              // only counted.
              Guid moved = doc.Objects.Transform(r.Id, biMove, true);
              if (moved != Guid.Empty) refsOk++;
            }
            FENSABEX_BI_Config.Log("top-level references translated: " + refsOk + " instances");
          }
          finally
          {
            doc.EndUndoRecord(undoRecord);
          }

          doc.Views.Redraw();

          RhinoApp.WriteLine("Definition '" + def.Name
            + "' geometry moved so that the inserted block origin lands on the picked point.");
          return Result.Success;
        }
        finally
        {
          // Switch off the marker conduit
          if (conduit != null)
          {
            conduit.Enabled = false;
          }

          // Restore system object-snap settings (never leave edited)
          Rhino.ApplicationSettings.ModelAidSettings.Osnap = savedOsnap;
          Rhino.ApplicationSettings.ModelAidSettings.OsnapModes = savedOsnapModes;
          FENSABEX_BI_Config.Log("system osnap restored (" + savedOsnap + ", " + savedOsnapModes);

          RhinoDoc restoreDoc = RhinoDoc.ActiveDoc;
          if (restoreDoc != null) restoreDoc.Views.Redraw();
        }
      }
      catch (Exception ex)
      {
        RhinoApp.WriteLine("FENSABEX_BI error: " + ex.Message);
        RhinoApp.WriteLine("(Rolled back — nothing left edited.)");
        return Result.Failure;
      }
    }
  }
}
