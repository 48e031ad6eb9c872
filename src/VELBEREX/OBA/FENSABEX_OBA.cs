/*
 * Aligns the selected objects to a straight reference curve, places them on it, and then lets the
 * user adjust them in a small dialog. A rotation plane is first derived from the direction between
 * the curve's endpoints. Each object is then turned so its own axis runs along that direction, and
 * its extent across the line is recorded. Its bounding-box center is moved onto the closest point
 * of the curve. The dialog then shifts objects between row offsets across the line or turns them
 * by quarter turns, and each click edits the document at once. All edits share one undo record,
 * and every return path closes it.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_OBA : Rhino.Commands.Command
    {

        /// <summary>
        /// The same text also names the undo record and is read again for the dialog title.
        /// </summary>
        public override string EnglishName => ql.sc.iw();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The doc argument is not read; all work goes through the active document.
            RhinoDoc activeDoc = RhinoDoc.ActiveDoc;

            if (activeDoc == null)
            {
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.EH());
                return Result.Failure;
            }

            // Each return below, including the outer catch, ends this record first, so no exit
            // leaves it open.
            uint undoRecord = activeDoc.BeginUndoRecord(EnglishName);

            try
            {
                GetObject refLinePicker = new GetObject();
                refLinePicker.SetCommandPrompt(ql.sc.JH());
                refLinePicker.GeometryFilter = ObjectType.Curve;
                refLinePicker.SubObjectSelect = false;
                refLinePicker.Get();
                if (refLinePicker.CommandResult() != Result.Success)
                {
                    activeDoc.EndUndoRecord(undoRecord);
                    return refLinePicker.CommandResult();
                }

                // Get() picks a single object, so index 0 is the only one.
                Curve refCurve = refLinePicker.Object(0).Curve();
                if (refCurve == null)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Jh());
                    RhinoApp.WriteLine(ql.sc.JI());
                    activeDoc.EndUndoRecord(undoRecord);
                    return Result.Failure;
                }

                if (!IsLineLike(refCurve))
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ji());
                    RhinoApp.WriteLine(ql.sc.JJ());
                    activeDoc.EndUndoRecord(undoRecord);
                    return Result.Failure;
                }

                // Only the two endpoints set the direction, so a polyline's inner vertices do not
                // affect it; the whole curve is still used later for snapping.
                Point3d refStart = refCurve.PointAtStart;
                Point3d refEnd = refCurve.PointAtEnd;

                GetObject layoutPicker = new GetObject();
                layoutPicker.SetCommandPrompt(ql.sc.Jj());
                layoutPicker.GroupSelect = true;
                layoutPicker.SubObjectSelect = false;
                layoutPicker.EnablePreSelect(false, true);
                layoutPicker.DeselectAllBeforePostSelect = true;
                // At least one object is required, with no upper limit; pre-selected objects are
                // accepted.
                layoutPicker.GetMultiple(1, 0);
                if (layoutPicker.CommandResult() != Result.Success)
                {
                    activeDoc.EndUndoRecord(undoRecord);
                    return layoutPicker.CommandResult();
                }

                // The order of this list fixes the index that initialLengths and ApplyRowShift
                // rely on.
                List<RhinoObject> rhinoObjects = new List<RhinoObject>();
                for (int index = 0; index < layoutPicker.ObjectCount; index++)
                {
                    RhinoObject rhinoObject = layoutPicker.Object(index).Object();
                    if (rhinoObject != null)
                    {
                        rhinoObjects.Add(rhinoObject);
                    }
                }

                if (rhinoObjects.Count == 0)
                {
                    RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.fO());
                    activeDoc.EndUndoRecord(undoRecord);
                    return Result.Cancel;
                }

                Plane rotationPlane = Plane.Unset;
                Vector3d refSegment = refEnd - refStart;
                double lenTol = FENSABEX_OBA_Defaults.Tolerance;
                double absX = Math.Abs(refSegment.X);
                double absY = Math.Abs(refSegment.Y);
                double absZ = Math.Abs(refSegment.Z);
                // Counts near-zero components: (10,0,3) gives 1 (the Y component), while (10,0,0)
                // gives 2 and, like a fully oblique segment, takes the else branch.
                int zeroAxisCount = 0;
                if (absX < lenTol) zeroAxisCount += 1;
                if (absY < lenTol) zeroAxisCount += 1;
                if (absZ < lenTol) zeroAxisCount += 1;

                // One zero component means the segment lies in a plane parallel to a world plane
                // through refStart; for example, (10,5,0) selects XY.
                if (zeroAxisCount == 1)
                {
                    if (absZ < lenTol)
                    {
                        rotationPlane = new Plane(refStart, Vector3d.XAxis, Vector3d.YAxis);
                    }
                    else if (absY < lenTol)
                    {
                        rotationPlane = new Plane(refStart, Vector3d.XAxis, Vector3d.ZAxis);
                    }
                    else
                    {
                        rotationPlane = new Plane(refStart, Vector3d.YAxis, Vector3d.ZAxis);
                    }
                }
                else
                {
                    // Builds a plane whose X axis is the segment and whose Y axis points from the
                    // segment midpoint toward the selection's center, after the part along the
                    // segment is removed.
                    BoundingBox sourceBox = BoundingBox.Empty;
                    foreach (RhinoObject rhinoObject in rhinoObjects)
                    {
                        sourceBox.Union(rhinoObject.Geometry.GetBoundingBox(true));
                    }

                    Point3d sourceCenter = sourceBox.Center;
                    Point3d refCenter = new Point3d(
                        (refStart.X + refEnd.X) * 0.5,
                        (refStart.Y + refEnd.Y) * 0.5,
                        (refStart.Z + refEnd.Z) * 0.5);

                    Vector3d baseNormal = refSegment;
                    // Fails when the endpoints coincide, for example on a closed curve.
                    if (!baseNormal.Unitize())
                    {
                        RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.JK());
                        activeDoc.EndUndoRecord(undoRecord);
                        return Result.Failure;
                    }

                    Vector3d toCenter = sourceCenter - refCenter;
                    // Example: segment (0,0,0)-(4,0,0) with selection center (2,3,0) gives
                    // toCenter (0,3,0) and component 0, so the Y axis is (0,1,0) and the normal is
                    // Z.
                    double normalComponent = toCenter * baseNormal;
                    Vector3d inPlaneOffset = toCenter - baseNormal * normalComponent;
                    // If the selection's center lies on the line within tolerance, no side can be
                    // chosen and the command cancels.
                    if (inPlaneOffset.Length > lenTol)
                    {
                        Vector3d construction = inPlaneOffset;
                        construction.Unitize();
                        rotationPlane = new Plane(refStart, baseNormal, construction);
                    }
                    else
                    {
                        // STOP: source placement along the oblique normal is ambiguous
                        RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Jk());
                        RhinoApp.WriteLine(ql.sc.JL());
                        RhinoApp.WriteLine(ql.sc.Jl());
                        RhinoApp.WriteLine(ql.sc.JM());
                        RhinoApp.WriteLine(ql.sc.Jm());
                        RhinoApp.WriteLine(ql.sc.JN());
                        activeDoc.EndUndoRecord(undoRecord);
                        return Result.Cancel;
                    }
                }

                Vector3d normalizedRefSegment = refSegment;
                normalizedRefSegment.Unitize();

                Vector3d rotationNormal = rotationPlane.Normal;
                rotationNormal.Unitize();
                // Normal × segment lies in the plane, perpendicular to the line and on the
                // selection's side; for normal Z and segment X it is Y.
                Vector3d constructionAxis = Vector3d.CrossProduct(rotationNormal, normalizedRefSegment);
                constructionAxis.Unitize();

                // Holds one entry per selected object, with 0.0 for objects not found, so indices
                // stay aligned for ApplyRowShift.
                List<double> initialLengths = new List<double>();
                foreach (RhinoObject selectedObject in rhinoObjects)
                {
                    // Each object is looked up again by Id before and after every change instead
                    // of reusing the held instance.
                    RhinoObject targetObject = activeDoc.Objects.Find(selectedObject.Id);
                    if (targetObject == null)
                    {
                        initialLengths.Add(0.0);
                        continue;
                    }

                    RotateToReferenceLine(activeDoc, targetObject, rotationPlane, normalizedRefSegment, constructionAxis, rotationNormal);
                    targetObject = activeDoc.Objects.Find(selectedObject.Id);
                    if (targetObject == null)
                    {
                        initialLengths.Add(0.0);
                        continue;
                    }

                    // The center is taken after rotation; the width is measured across the line,
                    // then the center is moved onto the nearest curve point.
                    BoundingBox bounds = targetObject.Geometry.GetBoundingBox(true);
                    Point3d targetCenter = bounds.Center;
                    initialLengths.Add(MeasureAlongAxis(targetObject, constructionAxis));

                    // If ClosestPoint fails, the object stays rotated but is not moved.
                    if (refCurve.ClosestPoint(targetCenter, out double curveParam))
                    {
                        Point3d curvePoint = refCurve.PointAt(curveParam);
                        activeDoc.Objects.Transform(targetObject.Id, Transform.Translation(curvePoint - targetCenter), true);
                    }
                }

                activeDoc.Views.Redraw();

                // positioning window
                int quarterTurns = 0;
                int shiftRow = 0;
                bool cancelled = false;
                List<RhinoObject> rhinoObjectsCapture = rhinoObjects;
                // Lists are references, so ApplyRowShift's updates to the lengths are visible to
                // later clicks.
                List<double> initialLengthsCapture = initialLengths;
                Vector3d constructionAxisCapture = constructionAxis;
                Vector3d rotationNormalCapture = rotationNormal;
                RhinoDoc docCapture = activeDoc;
                // Only the third button closes with true; any other close leaves a false Result,
                // and the run is reported as cancelled.
                Dialog<bool> dialog = new Dialog<bool>();
                dialog.Title = ql.sc.iw();
                dialog.Padding = new Padding(10);
                dialog.Resizable = false;
                dialog.BackgroundColor = FENSABEX_OBA_Tokens.DialogBg;

                Label choiceLabel = new Label();
                choiceLabel.Text = ql.sc.Jn();
                choiceLabel.TextAlignment = TextAlignment.Center;
                choiceLabel.TextColor = FENSABEX_OBA_Tokens.TextColor;

                Button choice1Button = new Button();
                choice1Button.Text = ql.sc.JO();
                choice1Button.Width = 110;
                Button choice2Button = new Button();
                choice2Button.Text = ql.sc.Jo();
                choice2Button.Width = 110;
                Button choice3Button = new Button();
                choice3Button.Text = ql.sc.JP();
                choice3Button.Width = 110;

                // Cycles the row 0→1→2→3→0 and passes both the old and new row, because
                // ApplyRowShift moves by their difference.
                choice1Button.Click += (s, e) =>
                {
                    try
                    {
                        int oldRow = shiftRow;
                        shiftRow = (shiftRow + 1) % 4;
                        ApplyRowShift(docCapture, rhinoObjectsCapture, initialLengthsCapture, constructionAxisCapture, oldRow, shiftRow);
                        docCapture.Views.Redraw();
                        // Shows the row and the total angle; for example, three quarter turns show
                        // 270.
                        choiceLabel.Text = ql.sc.qc() + shiftRow.ToString() + ql.sc.qD() + (quarterTurns * 90).ToString();
                    }
                    catch (Exception ex)
                    {
                        // A failure is only logged, and the dialog stays open.
                        RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.qd() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.qE());
                    }
                };

                choice2Button.Click += (s, e) =>
                {
                    try
                    {
                        // Rotates first and counts afterwards; four clicks return the count to 0
                        // after a full 360°.
                        RotateQuarterTurn(docCapture, rhinoObjectsCapture, rotationNormalCapture);
                        quarterTurns = (quarterTurns + 1) % 4;
                        docCapture.Views.Redraw();
                        choiceLabel.Text = ql.sc.qc() + shiftRow.ToString() + ql.sc.qD() + (quarterTurns * 90).ToString();
                    }
                    catch (Exception ex)
                    {
                        RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.qe() + ex.Message);
                        RhinoApp.WriteLine(ql.sc.qE());
                    }
                };

                choice3Button.Click += (s, e) => { dialog.Close(true); };

                dialog.Closed += (s, e) =>
                {
                    if (!dialog.Result)
                    {
                        cancelled = true;
                    }
                };

                StackLayout buttonsLayout = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 8,
                    Items =
                    {
                        choice1Button,
                        choice2Button,
                        choice3Button
                    }
                };

                dialog.Content = new StackLayout
                {
                    Orientation = Orientation.Vertical,
                    Spacing = 8,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Items =
                    {
                        choiceLabel,
                        buttonsLayout
                    }
                };

                // Blocks until the dialog closes, and only then are cancelled and the undo record
                // handled.
                dialog.ShowSemiModal(activeDoc, RhinoEtoApp.MainWindow);

                activeDoc.EndUndoRecord(undoRecord);
                // Cancel only reports the result; edits already made stay in the document.
                return cancelled ? Result.Cancel : Result.Success;
            }
            catch (Exception ex)
            {
                // Any unexpected error still closes the undo record before reporting failure.
                RhinoApp.WriteLine(ql.sc.B() + EnglishName + ql.sc.Ek() + ex.Message);
                RhinoApp.WriteLine(ql.sc.Jp());
                activeDoc.EndUndoRecord(undoRecord);
                return Result.Failure;
            }
        }

        /// <summary>
        /// Accepts line curves, polyline curves, and any curve for which IsPolyline() is true, such
        /// as a degree-1 curve; bends are not rejected.
        /// </summary>
        private static bool IsLineLike(Curve input)
        {
            if (input == null)
            {
                return false;
            }

            if (input is LineCurve)
            {
                return true;
            }

            if (input is PolylineCurve)
            {
                return true;
            }

            if (input.IsPolyline())
            {
                return true;
            }

            return false;
        }

        // rotates object to align its own placement axis with the reference line axis
        private static void RotateToReferenceLine(RhinoDoc doc, RhinoObject rhinoObject, Plane rotationPlane, Vector3d refAxis, Vector3d constructionAxis, Vector3d rotationNormal)
        {
            // Geometry other than the four handled kinds falls through unchanged, and the caller
            // still measures and moves it.
            try
            {
                // TextEntity — use AnnotationBase plane
                if (rhinoObject.Geometry is TextEntity textEntity)
                {
                    // The text keeps its origin but takes X along the reference and Y along the
                    // construction axis, dropping its previous rotation; Replace keeps the Id.
                    Point3d origin = textEntity.Plane.Origin;
                    Plane newPlane = new Plane(origin, refAxis, constructionAxis);
                    TextEntity duped = textEntity.Duplicate() as TextEntity;
                    if (duped != null)
                    {
                        duped.Plane = newPlane;
                        doc.Objects.Replace(rhinoObject.Id, duped);
                    }
                    return;
                }

                // InstanceObject / BlockInstance — read current X axis from XForm, rotate to reference axis
                if (rhinoObject is InstanceObject instanceObject)
                {
                    // The transform's translation column is the insertion point and its first
                    // column is the block's X axis, possibly scaled, so it is unitized.
                    Transform xform = instanceObject.InstanceXform;
                    Point3d pivot = new Point3d(xform.M03, xform.M13, xform.M23);

                    Vector3d blockAxis = new Vector3d(xform.M00, xform.M10, xform.M20);
                    // A zero X axis, or one parallel to the normal after projection, leaves the
                    // block untouched.
                    if (!blockAxis.Unitize())
                    {
                        return;
                    }

                    // remove normal component to get in-plane axis direction (geometrically)
                    double normalComponent = blockAxis * rotationNormal;
                    Vector3d inPlaneAxis = blockAxis - rotationNormal * normalComponent;
                    if (!inPlaneAxis.Unitize())
                    {
                        return;
                    }

                    // VectorAngle is measured in rotationPlane, so it gives the signed turn about
                    // the normal that brings the axis onto the reference.
                    double angle = Vector3d.VectorAngle(inPlaneAxis, refAxis, rotationPlane);
                    doc.Objects.Transform(rhinoObject.Id, Transform.Rotation(angle, rotationNormal, pivot), true);
                    return;
                }

                // LineCurve
                if (rhinoObject.Geometry is LineCurve lineCurve)
                {
                    Line l = lineCurve.Line;
                    // Rebuilds the line about its midpoint with the same length; for length 6,
                    // center (1,1,0) and reference (1,0,0), the result is (-2,1,0)-(4,1,0).
                    Point3d center = new Point3d((l.From.X + l.To.X) * 0.5, (l.From.Y + l.To.Y) * 0.5, (l.From.Z + l.To.Z) * 0.5);
                    double len = l.Length;
                    LineCurve newCurve = new LineCurve(
                        center - refAxis * (len / 2.0),
                        center + refAxis * (len / 2.0));
                    doc.Objects.Replace(rhinoObject.Id, newCurve);
                    return;
                }

                // PolylineCurve / PL — rotate first segment direction to align with reference
                if (rhinoObject.Geometry is PolylineCurve polylineCurve)
                {
                    Polyline poly = polylineCurve.ToPolyline();
                    if (poly == null || poly.Count < 2) return;

                    // Only the first segment sets the turn; the polyline rotates as a whole about
                    // its bounding-box center.
                    Vector3d segDir = poly[1] - poly[0];
                    double normalComponent = segDir * rotationNormal;
                    Vector3d inPlaneSeg = segDir - rotationNormal * normalComponent;
                    if (!inPlaneSeg.Unitize())
                    {
                        return;
                    }

                    double angle = Vector3d.VectorAngle(inPlaneSeg, refAxis, rotationPlane);
                    Point3d center = polylineCurve.GetBoundingBox(true).Center;
                    doc.Objects.Transform(rhinoObject.Id, Transform.Rotation(angle, rotationNormal, center), true);
                    return;
                }
            }
            catch
            {
                // if object can’t be rotated, skip silently
            }
        }

        // shifts objects along the construction axis from the previous row offset to the new one
        private static void ApplyRowShift(RhinoDoc doc, List<RhinoObject> sourceObjects, List<double> previousLengths, Vector3d constructionAxis, int fromRow, int toRow)
        {
            for (int index = 0; index < sourceObjects.Count; index++)
            {
                // Objects not found are skipped, but their stored lengths are left as they were.
                RhinoObject rhinoObject = doc.Objects.Find(sourceObjects[index].Id);
                if (rhinoObject == null)
                {
                    continue;
                }

                // beta undoes the old row's offset using the length stored when it was applied;
                // alpha is the new offset minus that.
                double currentLength = MeasureAlongAxis(rhinoObject, constructionAxis);
                double beta = RowOffset(fromRow, previousLengths[index]);
                // Length 4: rows 0→1 move +2, 1→2 move -2, 2→3 move -2, and 3→0 move +2, so rows 0
                // and 2 are both centered.
                double alpha = RowOffset(toRow, currentLength) - beta;
                // Storing the current length keeps the next undo correct after a quarter turn
                // changes the width.
                previousLengths[index] = currentLength;
                // Skips effectively zero moves, such as when both offsets are 0.
                if (Math.Abs(alpha) < 1e-9)
                {
                    continue;
                }

                doc.Objects.Transform(rhinoObject.Id, Transform.Translation(constructionAxis * alpha), true);
            }
        }

        // measures object extent along the given axis from its bounding box corners
        private static double MeasureAlongAxis(RhinoObject rhinoObject, Vector3d axis)
        {
            // Uses the world-aligned box, so along a diagonal axis the result is the box's
            // projected width, not the object's own width.
            BoundingBox bounds = rhinoObject.Geometry.GetBoundingBox(true);
            double minProjection = double.MaxValue;
            double maxProjection = double.MinValue;
            foreach (Point3d corner in bounds.GetCorners())
            {
                // Example: a 4×2×1 box along the unit axis (0,1,0) gives projections of ±1, so the
                // result is 2; a non-unit axis scales the result.
                double projection = (corner - bounds.Center) * axis;
                if (projection < minProjection) minProjection = projection;
                if (projection > maxProjection) maxProjection = projection;
            }

            return Math.Abs(maxProjection - minProjection);
        }

        // returns offset along the construction axis for selected row index
        private static double RowOffset(int row, double length)
        {
            // Rows 0 and 2 are centered, row 1 is half the length forward, row 3 is half back, and
            // any other row is 0.
            switch (row)
            {
                case 0:
                    return 0.0;
                case 1:
                    return length * 0.5;
                case 2:
                    return 0.0;
                case 3:
                    return -length * 0.5;
                default:
                    return 0.0;
            }
        }

        // rotates all objects by 90° around the rotation plane normal
        private static void RotateQuarterTurn(RhinoDoc doc, List<RhinoObject> rhinoObjects, Vector3d planeNormal)
        {
            const double RIGHT_ANGLE = Math.PI / 2.0;
            foreach (RhinoObject sourceObject in rhinoObjects)
            {
                RhinoObject targetObject = doc.Objects.Find(sourceObject.Id);
                if (targetObject == null)
                {
                    continue;
                }

                // Each object turns counterclockwise about the normal through its own center, so
                // objects spin in place rather than about a shared point.
                Point3d center = targetObject.Geometry.GetBoundingBox(true).Center;
                doc.Objects.Transform(targetObject.Id, Transform.Rotation(RIGHT_ANGLE, planeNormal, center), true);
            }
        }
    }
}
