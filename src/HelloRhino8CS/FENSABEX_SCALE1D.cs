/*
 * Runs a command that trims each picked closed solid against a picked slicer object. The slicer is
 * either a single plane (from a planar surface or single-face brep) or a brep whose faces are
 * reduced to planes. For each solid, it casts a ray from the solid's centre through the face that
 * points most toward the slicer's bounding box, and intersects that ray with the slicer planes.
 * The nearest hit becomes the cut plane. A solid that stops short of that plane is first stretched
 * along the ray past the farthest hit. The trimmed and capped piece then replaces the original
 * inside one undo record, while failures leave a marker dot and are counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Render.ChangeQueue;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    public class FENSABEX_SCALE1D : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return "FENSABEX_SCALE1D"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            RhinoDoc rhDoc = doc;
            // Converts millimetres to model units so the fixed stretch buffer below keeps the same
            // physical size; in a metre model this is 0.001, so the 300 buffer becomes 0.3.
            double scale = Rhino.RhinoMath.UnitScale(Rhino.UnitSystem.Millimeters, rhDoc.ModelUnitSystem);
            RhinoObject rhObj = null;

            using (var go = new GetObject())
            {
                go.SetCommandPrompt(L._024);
                go.GeometryFilter = ObjectType.Surface | ObjectType.Extrusion | ObjectType.Brep;
                go.GroupSelect = false;

                go.Get();

                if (go.CommandResult() != Rhino.Commands.Result.Success)
                {
                    return Rhino.Commands.Result.Cancel;
                }

                // Only the first picked object is used as the slicer.
                rhObj = go.Object(0).Object();
            }

            Brep slicerBrep = null;
            bool slicerIsPlanar = false;
            Plane slicerPlane = Plane.Unset;

            GeometryBase geom = rhObj.Geometry;

            // Extrusions always go down the brep path, even when flat, so they are sliced face by
            // face rather than as one plane.
            if (geom is Extrusion ext)
            {
                slicerBrep = ext.ToBrep();
            }
            else if (geom is Brep brep)
            {
                // Only a single-face brep can count as one plane; a flat polysurface with several
                // faces falls to the per-face path.
                if (brep.Faces.Count == 1 && brep.Faces[0].TryGetPlane(out Plane plane, rhDoc.ModelAbsoluteTolerance))
                {
                    slicerIsPlanar = true;
                    slicerPlane = plane;
                }
                else
                {
                    slicerBrep = brep;
                }
            }
            else if (geom is Surface srf)
            {
                // A non-planar surface leaves both flags unset and is rejected just below.
                if (srf.TryGetPlane(out Plane plane, rhDoc.ModelAbsoluteTolerance))
                {
                    slicerIsPlanar = true;
                    slicerPlane = plane;
                }
            }

            if (!slicerIsPlanar && slicerBrep == null)
            {
                RhinoApp.WriteLine("FENSABEX_SCALE1D: Slicer must be a planar surface, polysurface, or extrusion.");
                RhinoApp.WriteLine("");
                MessageBox.Show("Slicer object must be a planar Surface, PolySurface, or Extrusion.",
                    "FENSABEX_SCALE1D", MessageBoxType.Warning);
                return Rhino.Commands.Result.Failure;
            }

            // The slicer's bounding box is used only to find which way each solid faces the
            // slicer.
            BoundingBox slicerBB = geom.GetBoundingBox(true);

            var getObj = new GetObject();
            getObj.SetCommandPrompt(L._025);
            getObj.GeometryFilter = ObjectType.Brep | ObjectType.Extrusion;
            getObj.GroupSelect = false;
            // Accepts only closed breps or extrusions, so every target starts out as a solid.
            getObj.SetCustomGeometryFilter((obj, geomBase, compIndex) =>
            {
                if (geomBase is Brep b) return b.IsSolid;
                if (geomBase is Extrusion ex) return ex.IsSolid;
                return false;
            });
            // Preselected objects are ignored, so the slicer picked a moment ago cannot be taken
            // again as a target.
            getObj.EnablePreSelect(false, true);
            // A minimum of one and a maximum of zero lets the user pick any number of solids.
            getObj.GetMultiple(1, 0);

            if (getObj.CommandResult() != Rhino.Commands.Result.Success)
            {
                return Rhino.Commands.Result.Cancel;
            }

            // All deletions and additions below go into this one record, so a single undo restores
            // every target.
            uint undoId = doc.BeginUndoRecord("FENSABEX_SCALE1D");
            int trimmedCount = 0;
            int skippedCount = 0;

            try
            {
                // Returns the index of an existing layer with this full path, or adds a new
                // top-level layer with the given colour.
                Func<string, System.Drawing.Color, int> _get_or_create_layer = (name, col) =>
                {
                    int idx = rhDoc.Layers.FindByFullPath(name, -1);
                    if (idx >= 0) return idx;

                    var lt = rhDoc.Layers;
                    return lt.Add(new Layer { Name = name, Color = col });
                };

                int markerLayerIndex = _get_or_create_layer(L._026, System.Drawing.Color.Red);
                var markerAttr = new ObjectAttributes
                {
                    LayerIndex = markerLayerIndex,
                    ColorSource = ObjectColorSource.ColorFromLayer
                };

                // Marks a skipped solid with a text dot at its bounding-box centre and logs the
                // reason. Dot creation failures are swallowed so that logging and counting still
                // happen; it increments the shared skipped counter.
                Action<Brep, string> drawDiag = (b, reason) =>
                {
                    try
                    {
                        var bb = b.GetBoundingBox(true);
                        var center = bb.Center;
                        doc.Objects.AddTextDot(new TextDot(L._027, center), markerAttr);
                    }
                    catch { }
                    RhinoApp.WriteLine(L._028 + reason);
                    skippedCount++;
                };

                // Reduces a brep to one (centre, unit normal) pair per face, with the normal taken
                // at the middle of the face's parameter domain; faces with a zero normal there are
                // left out, so the list can be shorter than the face count.
                Func<Brep, List<(Point3d Center, Vector3d Normal)>> getBrepFaceData = (brep) =>
                {
                    var result = new List<(Point3d Center, Vector3d Normal)>();
                    for (int i = 0; i < brep.Faces.Count; i++)
                    {
                        BrepFace face = brep.Faces[i];
                        Point3d center = face.GetBoundingBox(true).Center;
                        Vector3d normal = face.NormalAt(
                            face.Domain(0).Mid, face.Domain(1).Mid);
                        if (!normal.IsZero)
                        {
                            normal.Unitize();
                            result.Add((center, normal));
                        }
                    }
                    return result;
                };

                List<(Point3d Center, Vector3d Normal)> slicerFaces = null;
                if (!slicerIsPlanar)
                {
                    // Slicer face data is computed once and reused for every target.
                    slicerFaces = getBrepFaceData(slicerBrep);
                }

                foreach (ObjRef objRef in getObj.Objects())
                {
                    RhinoObject rhObjSol = objRef.Object();
                    Brep targetBrep = null;

                    // Brep targets are duplicated so that scaling and trimming never touch the
                    // document's own geometry.
                    if (rhObjSol.Geometry is Brep b)
                    {
                        targetBrep = b.DuplicateBrep();
                    }
                    else if (rhObjSol.Geometry is Extrusion ex)
                    {
                        targetBrep = ex.ToBrep();
                    }

                    if (targetBrep == null)
                    {
                        skippedCount++;
                        continue;
                    }

                    var objBB = targetBrep.GetBoundingBox(true);
                    Point3d objCenter = objBB.Center;

                    // Example: centre (0,0,0) and slicer box spanning x 10..12 give closest point
                    // (10,0,0), so the direction is +X. A centre already inside the box gives a
                    // zero vector and the solid is skipped.
                    Point3d closestInBB = slicerBB.ClosestPoint(objCenter);
                    Vector3d toSlicerDir = closestInBB - objCenter;

                    if (toSlicerDir.IsZero)
                    {
                        drawDiag(targetBrep, L._029);
                        continue;
                    }

                    toSlicerDir.Unitize();

                    List<(Point3d Center, Vector3d Normal)> targetFaces = getBrepFaceData(targetBrep);

                    double bestDot = double.MinValue;
                    Point3d startPoint = Point3d.Unset;

                    // Picks the face whose normal best matches the slicer direction; its
                    // bounding-box centre becomes the start point. An empty face list leaves the
                    // start point unset.
                    foreach (var face in targetFaces)
                    {
                        double dot = Vector3d.Multiply(face.Normal, toSlicerDir);
                        if (dot > bestDot)
                        {
                            bestDot = dot;
                            startPoint = face.Center;
                        }
                    }

                    if (!startPoint.IsValid)
                    {
                        drawDiag(targetBrep, L._030);
                        continue;
                    }

                    Vector3d direction = startPoint - objCenter;
                    if (direction.IsZero)
                    {
                        drawDiag(targetBrep, L._031);
                        continue;
                    }

                    direction.Unitize();
                    Ray3d ray = new Ray3d(objCenter, direction);

                    List<Plane> planes = new List<Plane>();
                    List<double> hitDists = new List<double>();

                    if (slicerIsPlanar)
                    {
                        Plane sP = slicerPlane;
                        // Ray–plane parameter t = ((origin − position)·n) / (direction·n).
                        // Example: position (0,0,0), direction (1,0,0), plane through (10,0,0)
                        // with normal (1,0,0) gives t = 10. A ray nearly parallel to the plane
                        // makes the denominator vanish and the solid is skipped.
                        double denom = Vector3d.Multiply(ray.Direction, sP.Normal);
                        if (Math.Abs(denom) < 1e-10)
                        {
                            drawDiag(targetBrep, L._032);
                            continue;
                        }
                        double sT = Vector3d.Multiply(sP.Origin - ray.Position, sP.Normal) / denom;
                        planes.Add(sP);
                        hitDists.Add(sT);
                    }
                    else
                    {
                        foreach (var face in slicerFaces)
                        {
                            // Keeps only slicer faces whose normal is within about 26 degrees of
                            // the ray, parallel or opposite, because the absolute dot product must
                            // exceed 0.9.
                            if (Math.Abs(Vector3d.Multiply(direction, face.Normal)) > 0.9)
                            {
                                Plane p = new Plane(face.Center, face.Normal);
                                double denom = Vector3d.Multiply(ray.Direction, p.Normal);
                                if (Math.Abs(denom) < 1e-10) continue;

                                double t = Vector3d.Multiply(p.Origin - ray.Position, p.Normal) / denom;
                                planes.Add(p);
                                hitDists.Add(t);
                            }
                        }

                        // At least two facing planes are required here, while the single-plane
                        // path above needs only one.
                        if (planes.Count < 2)
                        {
                            drawDiag(targetBrep, L._033);
                            continue;
                        }
                    }

                    // The smallest t, which can be negative, picks the cut plane; the largest t
                    // sets how far a short solid must be stretched.
                    double minHit = double.MaxValue;
                    double maxHit = double.MinValue;
                    int minIdx = 0;

                    for (int i = 0; i < hitDists.Count; i++)
                    {
                        if (hitDists[i] < minHit)
                        {
                            minHit = hitDists[i];
                            minIdx = i;
                        }
                        if (hitDists[i] > maxHit)
                        {
                            maxHit = hitDists[i];
                        }
                    }

                    Plane cutPlane = planes[minIdx];
                    // The cut plane's normal is turned to follow the ray, so the trim below
                    // discards what lies beyond the plane along the ray.
                    if (Vector3d.Multiply(cutPlane.Normal, direction) < 0)
                    {
                        cutPlane = new Plane(cutPlane.Origin, -cutPlane.Normal);
                    }

                    // The signed distance is negative when the start face is still in front of the
                    // plane along the ray, meaning the solid does not reach it.
                    double dist = cutPlane.DistanceTo(startPoint);
                    Brep targetBrepForTrim = targetBrep;

                    if (dist < 0)
                    {
                        double objT = Vector3d.Multiply(startPoint - ray.Position, ray.Direction);
                        double objSpan = Math.Abs(Vector3d.Multiply(objBB.Max - objBB.Min, direction));
                        double buffer = 300.0 * scale;
                        // Example with a scale of 1: objT = 5, maxHit = 10 and objSpan = 10 give
                        // extTotal = 305 and a factor of 31.5. The base point sits at 5 − 10 = −5,
                        // so the start face moves to −5 + 10 × 31.5 = 310, which is 300 beyond the
                        // farthest plane.
                        double extTotal = maxHit - objT + buffer;

                        if (objSpan < 1e-6)
                        {
                            drawDiag(targetBrep, L._034);
                            continue;
                        }

                        double scaleFactor = (objSpan + extTotal) / objSpan;
                        Point3d basePoint = startPoint - direction * objSpan;

                        // Scales only along the plane's Z axis, which is the ray direction,
                        // leaving the two cross directions unchanged.
                        Transform xform = Transform.Scale(
                            new Plane(basePoint, direction), 1.0, 1.0, scaleFactor);

                        Brep scaledBrep = targetBrep.DuplicateBrep();
                        scaledBrep.Transform(xform);

                        if (!scaledBrep.IsSolid)
                        {
                            // Scaling can leave the brep open; joining naked edges and capping
                            // planar holes tries to restore a closed solid.
                            scaledBrep.JoinNakedEdges(rhDoc.ModelAbsoluteTolerance);
                            Brep capped = scaledBrep.CapPlanarHoles(rhDoc.ModelAbsoluteTolerance);
                            if (capped != null)
                            {
                                scaledBrep = capped;
                            }

                            if (!scaledBrep.IsSolid)
                            {
                                drawDiag(targetBrep, L._035);
                                continue;
                            }
                        }

                        targetBrepForTrim = scaledBrep;
                    }

                    // Brep.Trim with a plane keeps the parts on the side opposite the plane
                    // normal, which here is the side back toward the solid's centre.
                    Brep[] trimmedBreps = targetBrepForTrim.Trim(cutPlane, rhDoc.ModelAbsoluteTolerance);

                    if (trimmedBreps == null || trimmedBreps.Length == 0)
                    {
                        drawDiag(targetBrep, L._036);
                        continue;
                    }

                    Brep selectedTrim = null;
                    double minDist = double.MaxValue;

                    // Among the pieces, takes the one whose bounding-box centre has the lowest
                    // signed distance to the cut plane.
                    foreach (var tb in trimmedBreps)
                    {
                        Point3d tCenter = tb.GetBoundingBox(true).Center;
                        double dd = cutPlane.DistanceTo(tCenter);
                        if (dd < minDist)
                        {
                            minDist = dd;
                            selectedTrim = tb;
                        }
                    }

                    if (selectedTrim == null)
                    {
                        drawDiag(targetBrep, L._037);
                        continue;
                    }

                    // The cut leaves an open face, so the piece is joined and capped. If it is
                    // still not closed, the original is left untouched.
                    if (!selectedTrim.IsSolid)
                    {
                        selectedTrim.JoinNakedEdges(rhDoc.ModelAbsoluteTolerance);
                        Brep capped = selectedTrim.CapPlanarHoles(rhDoc.ModelAbsoluteTolerance);
                        if (capped != null)
                        {
                            selectedTrim = capped;
                        }

                        if (!selectedTrim.IsSolid)
                        {
                            drawDiag(targetBrep, L._038);
                            continue;
                        }
                    }

                    // Attributes are copied before deletion so the new brep keeps the original's
                    // layer and other properties.
                    ObjectAttributes attr = rhObjSol.Attributes.Duplicate();
                    doc.Objects.Delete(rhObjSol, true);
                    doc.Objects.AddBrep(selectedTrim, attr);
                    trimmedCount++;
                }
                
                doc.Views.Redraw();

                // The count includes targets that could not be converted to a brep as well as
                // those marked by the diagnostic helper.
                if (skippedCount > 0)
                {
                    MessageBox.Show(
                        $"{skippedCount} object(s) could not be trimmed — see command line for details.",
                        "FENSABEX_SCALE1D", MessageBoxType.Warning);
                }
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(L._039 + ex.Message);
                RhinoApp.WriteLine(L._040);
                MessageBox.Show(L._041 + ex.Message,
                    L._042, MessageBoxType.Error);
                doc.EndUndoRecord(undoId);
                return Rhino.Commands.Result.Failure;
            }
            finally
            {
                // A zero id means no undo record was started, so there is nothing to end.
                if (undoId != 0)
                {
                    doc.EndUndoRecord(undoId);
                }
            }

            return Rhino.Commands.Result.Success;
        }
    }
}
