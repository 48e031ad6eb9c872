/*
 * Runs a Rhino command that uses each picked closed curve to cut openings into the Brep and
 * Extrusion objects it overlaps. RunCommand reads the stored options, shows a modal dialog and
 * saves the options. It then wraps curve picking and every edit in one undo record. For each curve
 * it gathers overlapping bodies by a bounding-box test and passes each one to
 * TryCutElementWithCurve. That method sends open bodies to a split-and-discard path and solid
 * bodies to a Boolean subtraction with an extruded or lofted cutter. Curves that cut something are
 * deleted or moved to an OPENINGS layer, and curves that fail are only counted as skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
namespace VELBEREX
{
    /// <summary>
    /// Rhino command; all of its work runs in RunCommand, and the other members are static helpers
    /// it calls.
    /// </summary>
    public class FENSABEX_CUT : Rhino.Commands.Command
    {
        /// <summary>
        /// The name typed at the Rhino command line to start this command.
        /// </summary>
        public override string EnglishName
        {
            get { return "FENSABEX_CUT"; }
        }
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Declared outside the try so that the dialog's choice and depth stay usable in the
            // editing stage after the dialog scope ends.
            FENSABEX_CUT_DialogResult outcome;
            double depth;
            try
            {
                FENSABEX_CUT_Options options = FENSABEX_CUT_CfgFile.Read(doc);
                FENSABEX_CUT_Dialog dialog = new FENSABEX_CUT_Dialog(doc, options);
                dialog.ShowModal(RhinoEtoApp.MainWindow);
                // The command ends here on either the Cancel outcome or the UserCancelled flag,
                // before any undo record is opened, so the document is left untouched.
                if (dialog.Outcome == FENSABEX_CUT_DialogResult.Cancel || dialog.UserCancelled)
                {
                    return Result.Cancel;
                }
                outcome = dialog.Outcome;
                depth = dialog.Options.Depth;
                // Options are written back only after a dialog that was not cancelled.
                FENSABEX_CUT_CfgFile.Write(doc, dialog.Options);
            }
            catch (Exception ex)
            {
                // Any exception while reading, showing or writing the options lands here and
                // returns Failure before the document is changed.
                RhinoApp.WriteLine("FENSABEX_CUT fel vid dialogvisning: " + ex.Message);
                RhinoApp.WriteLine("Kontrollera att Rhino kan visa dialogfonstret innan kommandot forsoks igen.");
                return Result.Failure;
            }
            // Every deletion, addition and layer change below belongs to this one undo record, so
            // a single undo reverts the whole run; each return path after this point calls
            // EndUndoRecord.
            uint undoSerial = doc.BeginUndoRecord("FENSABEX_CUT");
            try
            {
                GetObject go = new GetObject();
                go.SetCommandPrompt("FENSABEX_CUT: valj FENSABEX-elementet");
                go.GeometryFilter = ObjectType.Curve;
                // Only closed curves can be picked; open curves are rejected at selection time.
                go.SetCustomGeometryFilter(delegate (RhinoObject rhObj, GeometryBase geometry, ComponentIndex ci)
                {
                    Curve curve = geometry as Curve;
                    return curve != null && curve.IsClosed;
                });
                // Group members are picked as a whole group, and sub-objects such as single edges
                // cannot be picked.
                go.GroupSelect = true;
                go.SubObjectSelect = false;
                // Requires at least one object; a maximum of 0 means there is no upper limit.
                go.GetMultiple(1, 0);
                // Escape or any other non-success result closes the undo record and hands that
                // result back to Rhino.
                if (go.CommandResult() != Result.Success)
                {
                    doc.EndUndoRecord(undoSerial);
                    return go.CommandResult();
                }
                List<RhinoObject> candidates = new List<RhinoObject>();
                List<Guid> selectedIds = new List<Guid>();
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    RhinoObject obj = go.Object(i).Object();
                    if (obj != null && obj.Geometry != null)
                    {
                        candidates.Add(obj);
                        selectedIds.Add(obj.Id);
                    }
                }
                if (candidates.Count == 0)
                {
                    RhinoApp.WriteLine("FENSABEX_CUT fel: inget valt element kunde lasas in.");
                    RhinoApp.WriteLine("Kontrollera att du valde en sluten planar curve.");
                    doc.EndUndoRecord(undoSerial);
                    return Result.Failure;
                }
                // The set lets the scan below drop any selected object from the targets in
                // constant time.
                HashSet<Guid> selectedSet = new HashSet<Guid>(selectedIds);
                List<Guid> deleteIds = new List<Guid>();
                List<Guid> moveOpeningIds = new List<Guid>();
                // Counts curves with an invalid box, no overlapping body, no successful cut, or an
                // exception.
                int skipped = 0;
                foreach (RhinoObject elementObject in candidates)
                {
                    try
                    {
                        BoundingBox elementBox = elementObject.Geometry.GetBoundingBox(true);
                        if (!elementBox.IsValid)
                        {
                            skipped++;
                            continue;
                        }
                        // A flat curve has a box with no thickness, so inflating it by a tolerance
                        // multiple lets a curve lying exactly on a face still overlap that body's
                        // box.
                        elementBox.Inflate(doc.ModelAbsoluteTolerance * FENSABEX_CUT_Defaults.BBOX_INFLATE_FACTOR);
                        List<Guid> intersectingIds = new List<Guid>();
                        bool hasGenuineOpening = false;
                        // Only objects in the normal state, whose type is Brep or Extrusion, are
                        // considered as bodies to cut.
                        ObjectEnumeratorSettings settings = new ObjectEnumeratorSettings
                        {
                            NormalObjects = true,
                            ObjectTypeFilter = ObjectType.Brep | ObjectType.Extrusion
                        };
                        foreach (RhinoObject candidateObject in doc.Objects.FindByFilter(settings))
                        {
                            if (candidateObject == null || candidateObject.Geometry == null)
                            {
                                continue;
                            }
                            if (selectedSet.Contains(candidateObject.Id))
                            {
                                continue;
                            }
                            BoundingBox candidateBox = candidateObject.Geometry.GetBoundingBox(true);
                            if (!candidateBox.IsValid)
                            {
                                continue;
                            }
                            // The intersection box is invalid when the two boxes are disjoint.
                            // This is only a box test, so a body can pass even if the curve itself
                            // never touches it.
                            BoundingBox overlap = BoundingBox.Intersection(elementBox, candidateBox);
                            if (!overlap.IsValid)
                            {
                                continue;
                            }
                            intersectingIds.Add(candidateObject.Id);
                            // The layer lookup stops after the first hit; the flag applies to the
                            // current curve only.
                            if (!hasGenuineOpening)
                            {
                                Layer candidateLayer = doc.Layers[candidateObject.Attributes.LayerIndex];
                                if (candidateLayer != null && IsOpeningLayer(candidateLayer.FullPath))
                                {
                                    hasGenuineOpening = true;
                                }
                            }
                        }
                        if (intersectingIds.Count == 0)
                        {
                            skipped++;
                            continue;
                        }
                        Curve closedCurve = elementObject.Geometry as Curve;
                        bool performed = false;
                        // Guards the cast; the selection filter already admits only closed curves.
                        if (closedCurve != null && closedCurve.IsClosed)
                        {
                            foreach (Guid oid in intersectingIds)
                            {
                                RhinoObject opening = doc.Objects.FindId(oid);
                                if (opening == null || opening.Geometry == null)
                                {
                                    continue;
                                }
                                // Every overlapping body is tried, and a single successful cut is
                                // enough to mark the curve as used.
                                if (TryCutElementWithCurve(doc, opening, closedCurve, doc.ModelAbsoluteTolerance, outcome, depth))
                                {
                                    performed = true;
                                }
                            }
                        }
                        if (performed)
                        {
                            // With the Depth outcome a used curve is always deleted. Otherwise it
                            // is moved to the openings layer when some overlapping body sat on a
                            // matching layer, and deleted when none did.
                            if (outcome == FENSABEX_CUT_DialogResult.Depth)
                            {
                                deleteIds.Add(elementObject.Id);
                            }
                            else if (hasGenuineOpening)
                            {
                                moveOpeningIds.Add(elementObject.Id);
                            }
                            else
                            {
                                deleteIds.Add(elementObject.Id);
                            }
                        }
                        else
                        {
                            skipped++;
                        }
                    }
                    catch
                    {
                        skipped++;
                    }
                }
                doc.Objects.UnselectAll();
                // Curves are removed only after every curve has been processed. Deletion is quiet,
                // and a refusal or an exception is reported while the loop goes on to the next id.
                foreach (Guid oid in deleteIds)
                {
                    try
                    {
                        RhinoObject ro = doc.Objects.FindId(oid);
                        if (ro == null)
                        {
                            continue;
                        }
                        if (!doc.Objects.Delete(ro, true))
                        {
                            RhinoApp.WriteLine("FENSABEX_CUT varning: kunde inte ta bort element " + oid.ToString() + ".");
                            RhinoApp.WriteLine("Kontrollera om objektet ar last, locked eller otillfoerligt.");
                        }
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine("FENSABEX_CUT varning vid borttagning av " + oid.ToString() + ": " + ex.Message);
                    }
                }
                // The openings layer is looked up or created only when at least one curve has to
                // move.
                if (moveOpeningIds.Count > 0)
                {
                    int openingIndex = EnsureOpeningLayer(doc);
                    // A negative index means the layer could not be found or added; the curves
                    // then stay on their current layers.
                    if (openingIndex < 0)
                    {
                        RhinoApp.WriteLine("FENSABEX_CUT fel: kunde inte skapa lagret FENSABEX_FT::OPENINGS.");
                        RhinoApp.WriteLine("Kontrollera att projektfilen tillater nya lager.");
                    }
                    else
                    {
                        foreach (Guid oid in moveOpeningIds)
                        {
                            try
                            {
                                RhinoObject ro = doc.Objects.FindId(oid);
                                if (ro == null)
                                {
                                    continue;
                                }
                                // The attributes are copied and only the layer index is changed,
                                // so colour, name and other settings stay as they were.
                                ObjectAttributes attr = ro.Attributes.Duplicate();
                                attr.LayerIndex = openingIndex;
                                doc.Objects.ModifyAttributes(ro, attr, true);
                            }
                            catch (Exception ex)
                            {
                                RhinoApp.WriteLine("FENSABEX_CUT varning vid flyttning av " + oid.ToString() + ": " + ex.Message);
                            }
                        }
                    }
                }
                doc.Views.Redraw();
                // Skipped curves still end in Success; only their count is reported.
                if (skipped > 0)
                {
                    RhinoApp.WriteLine("FENSABEX_CUT klar. Hoppade over " + skipped.ToString() + " element.");
                }
                doc.EndUndoRecord(undoSerial);
                return Result.Success;
            }
            catch (Exception ex)
            {
                // Reached on any exception that escapes the per-item catches. The undo record is
                // still closed, so edits made before the failure can be undone together.
                RhinoApp.WriteLine("FENSABEX_CUT kritiskt fel: " + ex.Message);
                RhinoApp.WriteLine("Kommandot avbrots utan att forstora dokumentet.");
                doc.EndUndoRecord(undoSerial);
                return Result.Failure;
            }
        }
        /// <summary>
        /// True when the upper-cased part after the first "::" contains any keyword. Top-level
        /// paths without "::" never match. For "A::B::WINDOW" the leaf tested is "B::WINDOW". The
        /// keywords are compared ordinally against an upper-cased string, so a keyword with
        /// lowercase letters can never match.
        /// </summary>
        private static bool IsOpeningLayer(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                return false;
            }
            string upper = fullPath.ToUpperInvariant();
            int sep = upper.IndexOf("::", StringComparison.Ordinal);
            if (sep < 0)
            {
                return false;
            }
            string leaf = upper.Substring(sep + 2);
            foreach (string k in FENSABEX_CUT_Defaults.ELEMENT_KEYWORDS)
            {
                if (leaf.IndexOf(k, StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An Extrusion is converted to a Brep first. Solid bodies go to the capped-hole path and
        /// open bodies go to the split path. A null or invalid body, or any exception, returns
        /// false without touching the document.
        /// </summary>
        private static bool TryCutElementWithCurve(RhinoDoc doc, RhinoObject element, Curve closedCurve, double tolerance, FENSABEX_CUT_DialogResult outcome, double depth)
        {
            try
            {
                Brep body = element.Geometry as Brep;
                if (body == null)
                {
                    Extrusion extrusion = element.Geometry as Extrusion;
                    if (extrusion != null)
                    {
                        body = extrusion.ToBrep();
                    }
                }
                if (body == null || !body.IsValid)
                {
                    return false;
                }
                if (body.IsSolid)
                {
                    return TryCutSurfaceHoleCap(doc, element, body, closedCurve, tolerance, outcome, depth);
                }
                else
                {
                    return TryCutSurfaceThrough(doc, element, body, closedCurve, tolerance);
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Makes up to three split attempts: with the curve as is, then with its pulls onto each
        /// face, then, for a single planar face, by projecting along that face's normal. Fewer than
        /// two pieces counts as failure. The smallest piece by area is dropped as the hole. For
        /// example, a 10 by 10 panel cut by a 2 by 2 square gives pieces of area 96 and 4, and only
        /// the 96 piece is added back.
        /// </summary>
        private static bool TryCutSurfaceThrough(RhinoDoc doc, RhinoObject element, Brep body, Curve closedCurve, double tolerance)
        {
            List<Curve> splitter = new List<Curve> { closedCurve };
            Brep[] result = body.Split(splitter, tolerance);
            if (result == null || result.Length == 0)
            {
                // Fallback for a curve that does not lie on the body: each face gets its own
                // pulled copy, and all of them are used together as splitters.
                List<Curve> projections = new List<Curve>();
                foreach (BrepFace face in body.Faces)
                {
                    Curve[] projected = Curve.PullToBrepFace(closedCurve, face, tolerance);
                    if (projected != null && projected.Length > 0)
                    {
                        projections.AddRange(projected);
                    }
                }
                if (projections.Count > 0)
                {
                    result = body.Split(projections, tolerance);
                }
            }
            if (result == null || result.Length == 0)
            {
                if (body.Faces.Count == 1 && body.Faces[0].IsPlanar(tolerance))
                {
                    Plane basePlane;
                    if (body.Faces[0].TryGetPlane(out basePlane, tolerance))
                    {
                        result = body.Split(splitter, basePlane.Normal, false, tolerance);
                    }
                }
            }
            if (result == null || result.Length < 2)
            {
                return false;
            }
            double minArea = double.MaxValue;
            int keepIndex = -1;
            for (int i = 0; i < result.Length; i++)
            {
                double area = result[i].GetArea();
                // The strict comparison means that when two pieces share the smallest area, the
                // first of them is the one dropped.
                if (area < minArea)
                {
                    minArea = area;
                    keepIndex = i;
                }
            }
            // The attributes are copied before the original is deleted, so the replacement pieces
            // keep its layer and other settings.
            ObjectAttributes attr = element.Attributes.Duplicate();
            doc.Objects.Delete(element, true);
            for (int i = 0; i < result.Length; i++)
            {
                if (i == keepIndex)
                {
                    continue;
                }
                doc.Objects.AddBrep(result[i], attr);
            }
            return true;
        }
        /// <summary>
        /// Builds a solid cutter from the planar curve and subtracts it, and needs the curve to lie
        /// in a plane. The through cutter is sized by the diagonal of the body's box, so it reaches
        /// past every part of the body wherever the curve sits.
        /// </summary>
        private static bool TryCutSolidHole(RhinoDoc doc, RhinoObject element, Brep body, Curve closedCurve, double tolerance, FENSABEX_CUT_DialogResult outcome, double depth)
        {
            Plane plane;
            if (!closedCurve.TryGetPlane(out plane, tolerance))
            {
                return false;
            }
            BoundingBox elementBounds = body.GetBoundingBox(true);
            if (!elementBounds.IsValid)
            {
                return false;
            }
            double tunnelLength = elementBounds.Diagonal.Length;
            if (tunnelLength <= tolerance)
            {
                return false;
            }
            Brep cutter;
            if (outcome == FENSABEX_CUT_DialogResult.Depth)
            {
                if (depth <= 0.0)
                {
                    return false;
                }
                Point3d c = plane.Origin;
                // The area centroid replaces the plane origin when it can be computed, so the
                // inside test starts from the middle of the opening.
                AreaMassProperties amp = AreaMassProperties.Compute(closedCurve);
                if (amp != null)
                {
                    c = amp.Centroid;
                }
                // Points one probe length to each side of the curve plane are tested, and exactly
                // one must lie inside the body to choose the drilling direction. If both or
                // neither do, the curve is not on a face and the cut is refused.
                double probe = tolerance * 10.0;
                bool insidePositive = body.IsPointInside(c + (plane.Normal * probe), tolerance, false);
                bool insideNegative = body.IsPointInside(c - (plane.Normal * probe), tolerance, false);
                if (insidePositive == insideNegative)
                {
                    return false;
                }
                double direction = insidePositive ? 1.0 : -1.0;
                Curve startCurve = closedCurve.DuplicateCurve();
                // The start curve is moved one probe length outside the surface and extruded by
                // depth plus probe, so the cutter begins clear of the face. With tolerance 0.001
                // the probe is 0.01, and a depth of 50 gives a cutter 50.01 long that ends 50
                // inside.
                startCurve.Translate(-(plane.Normal * direction * probe));
                Extrusion extrusion = Extrusion.Create(startCurve, direction * (depth + probe), true);
                if (extrusion == null)
                {
                    return false;
                }
                cutter = extrusion.ToBrep();
                if (cutter == null || !cutter.IsSolid)
                {
                    return false;
                }
            }
            else
            {
                Curve useCurve = closedCurve.DuplicateCurve();
                // The curve is shifted back by the full diagonal and extruded twice that length,
                // so the cutter extends well past the body on both sides of the curve plane.
                useCurve.Translate(-(plane.Normal * tunnelLength));
                Extrusion extrusion = Extrusion.Create(useCurve, tunnelLength * 2.0, true);
                if (extrusion == null)
                {
                    return false;
                }
                cutter = extrusion.ToBrep();
                if (cutter == null || !cutter.IsSolid)
                {
                    return false;
                }
            }
            return TryBooleanSubtract(doc, element, body, cutter, tolerance);
        }
        /// <summary>
        /// Keeps the largest piece of the difference. If the result is missing or below half the
        /// original volume, the cutter orientation is flipped and the subtraction retried. The
        /// result is accepted only above half the volume and with more faces than before, since a
        /// hole adds faces. For example, with an original volume of 100, a piece of 40 forces the
        /// retry, and a piece of 95 with extra faces is accepted.
        /// </summary>
        private static bool TryBooleanSubtract(RhinoDoc doc, RhinoObject element, Brep body, Brep cutter, double tolerance)
        {
            double originalVolume = body.GetVolume();
            Brep resultBrep = SelectLargestBrep(Brep.CreateBooleanDifference(body, cutter, tolerance));
            if (resultBrep == null || resultBrep.GetVolume() < (originalVolume * 0.5))
            {
                cutter.Flip();
                resultBrep = SelectLargestBrep(Brep.CreateBooleanDifference(body, cutter, tolerance));
            }
            if (resultBrep == null || resultBrep.GetVolume() <= (originalVolume * 0.5) || resultBrep.Faces.Count <= body.Faces.Count)
            {
                return false;
            }
            ObjectAttributes attr = element.Attributes.Duplicate();
            doc.Objects.Delete(element, true);
            doc.Objects.AddBrep(resultBrep, attr);
            return true;
        }
        /// <summary>
        /// Returns null for a null or empty array or when every entry is null. Otherwise returns
        /// the entry with the greatest volume, with the first entry winning a tie.
        /// </summary>
        private static Brep SelectLargestBrep(Brep[] candidates)
        {
            if (candidates == null)
            {
                return null;
            }
            Brep selected = null;
            double largestVolume = double.NegativeInfinity;
            foreach (Brep candidate in candidates)
            {
                if (candidate == null)
                {
                    continue;
                }
                double volume = candidate.GetVolume();
                if (volume > largestVolume)
                {
                    largestVolume = volume;
                    selected = candidate;
                }
            }
            return selected;
        }
        /// <summary>
        /// A solid with exactly two curved faces, such as a bent wall with inner and outer skins,
        /// first gets a lofted cutter that follows both skins. Any other body, or a failed loft,
        /// falls back to the extruded cutter.
        /// </summary>
        private static bool TryCutSurfaceHoleCap(RhinoDoc doc, RhinoObject element, Brep body, Curve closedCurve, double tolerance, FENSABEX_CUT_DialogResult outcome, double depth)
        {
            int curvedFaceCount = 0;
            foreach (BrepFace face in body.Faces)
            {
                if (!face.IsPlanar(tolerance))
                {
                    curvedFaceCount++;
                }
            }
            if (curvedFaceCount == 2 && TryCutTwoCurvedFaceCap(doc, element, body, closedCurve, tolerance, outcome, depth))
            {
                return true;
            }
            return TryCutSolidHole(doc, element, body, closedCurve, tolerance, outcome, depth);
        }
        /// <summary>
        /// Builds a cutter between the curved face nearest the curve and a matching boundary on
        /// either the opposite face or an offset of the near face. The boundaries are lofted and
        /// capped with patches, joined into a solid, and subtracted.
        /// </summary>
        private static bool TryCutTwoCurvedFaceCap(RhinoDoc doc, RhinoObject element, Brep body, Curve closedCurve, double tolerance, FENSABEX_CUT_DialogResult outcome, double depth)
        {
            BrepFace firstCurvedFace = null;
            BrepFace secondCurvedFace = null;
            foreach (BrepFace face in body.Faces)
            {
                if (face.IsPlanar(tolerance))
                {
                    continue;
                }
                if (firstCurvedFace == null)
                {
                    firstCurvedFace = face;
                    continue;
                }
                if (secondCurvedFace == null)
                {
                    secondCurvedFace = face;
                    continue;
                }
                return false;
            }
            if (firstCurvedFace == null || secondCurvedFace == null)
            {
                return false;
            }
            Point3d curveCenter = closedCurve.GetBoundingBox(true).Center;
            // The face nearer to the curve's box centre is treated as the face being cut; on equal
            // distances the first curved face wins.
            BrepFace rightFace = DistanceToFaceCenter(firstCurvedFace, curveCenter) <= DistanceToFaceCenter(secondCurvedFace, curveCenter) ? firstCurvedFace : secondCurvedFace;
            BrepFace oppositeFace = object.ReferenceEquals(rightFace, firstCurvedFace) ? secondCurvedFace : firstCurvedFace;
            Surface rightSurface = rightFace.UnderlyingSurface();
            // Pulling the curve back into the surface's parameter space and pushing it up again
            // gives a 3D boundary that lies exactly on the surface.
            Curve baseCurve = rightSurface.Pullback(closedCurve, tolerance);
            if (baseCurve == null)
            {
                return false;
            }
            Curve projectedSourceCurve = rightSurface.Pushup(baseCurve, tolerance);
            if (projectedSourceCurve == null)
            {
                return false;
            }
            Curve executedHoleBoundary;
            if (outcome == FENSABEX_CUT_DialogResult.Depth)
            {
                if (depth <= 0.0)
                {
                    return false;
                }
                BoundingBox baseBounds = baseCurve.GetBoundingBox(true);
                // The drill point is the centre of the parameter-space curve's box, so its X and Y
                // are surface parameters, not model coordinates.
                Point2d drillPoint = new Point2d(baseBounds.Center.X, baseBounds.Center.Y);
                Surface drilledSurface = TryGetDrilledSurface(rightSurface, body, depth, tolerance, drillPoint);
                if (drilledSurface == null)
                {
                    return false;
                }
                // The same parameter curve is pushed onto the offset surface, so the inner
                // boundary mirrors the outer one at the drilled depth.
                executedHoleBoundary = drilledSurface.Pushup(baseCurve, tolerance);
            }
            else
            {
                Surface oppositeSurface = oppositeFace.UnderlyingSurface();
                Interval rightU = rightFace.Domain(0);
                Interval rightV = rightFace.Domain(1);
                Interval oppositeU = oppositeFace.Domain(0);
                Interval oppositeV = oppositeFace.Domain(1);
                if (rightU.Length <= 0.0 || rightV.Length <= 0.0)
                {
                    return false;
                }
                double xScale = oppositeU.Length / rightU.Length;
                double yScale = oppositeV.Length / rightV.Length;
                // Maps parameters linearly from the near face's domain onto the opposite face's
                // domain. If the near U is [0,10] and the opposite U is [0,12], then u = 5 maps to
                // 0 + (5 - 0) * 1.2 = 6.
                Transform fit = Transform.Translation(oppositeU.Min, oppositeV.Min, 0.0) * Transform.Scale(Plane.WorldXY, xScale, yScale, 1.0) * Transform.Translation(-rightU.Min, -rightV.Min, 0.0);
                Curve fittedCurve = baseCurve.DuplicateCurve();
                if (!fittedCurve.Transform(fit))
                {
                    return false;
                }
                executedHoleBoundary = oppositeSurface.Pushup(fittedCurve, tolerance);
            }
            if (executedHoleBoundary == null)
            {
                return false;
            }
            Brep[] tubeParts = Brep.CreateFromLoft(new Curve[] { projectedSourceCurve, executedHoleBoundary }, Point3d.Unset, Point3d.Unset, LoftType.Loose, false);
            // Each boundary is closed with a patch of 8 by 8 spans, so that the loft and the two
            // caps can be joined into a closed solid.
            Brep sourceCap = Brep.CreatePatch(new GeometryBase[] { projectedSourceCurve }, 8, 8, tolerance);
            Brep executedCap = Brep.CreatePatch(new GeometryBase[] { executedHoleBoundary }, 8, 8, tolerance);
            if (tubeParts == null || tubeParts.Length == 0 || tubeParts[0] == null || sourceCap == null || executedCap == null)
            {
                return false;
            }
            Brep[] joined = Brep.JoinBreps(new Brep[] { tubeParts[0], sourceCap, executedCap }, tolerance);
            if (joined == null || joined.Length == 0 || joined[0] == null || !joined[0].IsSolid)
            {
                return false;
            }
            return TryBooleanSubtract(doc, element, body, joined[0], tolerance);
        }
        /// <summary>
        /// Offsets the surface by the depth in both directions and returns the offset whose point
        /// at the drill parameters lies inside the body, trying the positive side first. It returns
        /// null when neither offset qualifies or the offset throws.
        /// </summary>
        private static Surface TryGetDrilledSurface(Surface surface, Brep originalBody, double depth, double tolerance, Point2d depthScanCenter)
        {
            try
            {
                Surface offsetPositive = surface.Offset(depth, tolerance);
                Surface offsetNegative = surface.Offset(-depth, tolerance);
                if (offsetPositive != null && originalBody.IsPointInside(offsetPositive.PointAt(depthScanCenter.X, depthScanCenter.Y), tolerance, false))
                {
                    return offsetPositive;
                }
                if (offsetNegative != null && originalBody.IsPointInside(offsetNegative.PointAt(depthScanCenter.X, depthScanCenter.Y), tolerance, false))
                {
                    return offsetNegative;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Measures the distance from the point to its closest point on the face. A failed
        /// closest-point search returns MaxValue, so that face loses the comparison.
        /// </summary>
        private static double DistanceToFaceCenter(BrepFace face, Point3d point)
        {
            double u;
            double v;
            if (!face.ClosestPoint(point, out u, out v))
            {
                return double.MaxValue;
            }
            return face.PointAt(u, v).DistanceTo(point);
        }
        /// <summary>
        /// Looks for a top-level layer named OPENINGS and creates it with the default colour when
        /// it is absent; a negative return means it could not be found or added.
        /// </summary>
        private static int EnsureOpeningLayer(RhinoDoc doc)
        {
            int existing = doc.Layers.FindByFullPath("OPENINGS", -1);
            if (existing >= 0)
            {
                return existing;
            }
            return doc.Layers.Add(new Layer { Name = "OPENINGS", Color = FENSABEX_CUT_Defaults.OPENING_LAYER_COLOR });
        }
    }
}
