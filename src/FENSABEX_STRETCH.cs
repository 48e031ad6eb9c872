/*
 * Runs a Rhino command that stretches selected objects by moving only the vertices or control
 * points caught in a window or nearest-point pick, leaving the rest of each object in place.
 * RunCommand turns off Ortho and grid snap, then hands off to RunStretchWorkflow and restores both
 * settings in its finally block. The workflow collects snappable points from every selected object
 * and lets the user catch some of them. It then asks for a base point and a target point and
 * passes each object to StretchRhinoObject. That method picks a per-geometry Process method, which
 * edits a copy and replaces the document object. The caught point list and translation vector are
 * shared by all objects, and the whole edit is wrapped in one undo record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// Rhino command class whose RunCommand drives the whole stretch, with private static helpers
    /// for point collection, point catching and per-geometry editing.
    /// </summary>
    public class FENSABEX_STRETCH : Command
    {
        /// <summary>
        /// The command name comes from ql.sc.iv(), the same call that names the undo record in
        /// RunStretchWorkflow.
        /// </summary>
        public override string EnglishName
        {
            get
            {
                return ql.sc.iv();
            }
        }

        /// <summary>
        /// Runs the workflow between saving and restoring two modelling aids, so any return path,
        /// including exceptions, passes through the finally block that puts the user's settings
        /// back.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Each Applied flag is set only after the original value has been read, so the finally
            // block never writes back a value that was never captured.
            bool orthoSettingApplied = false;
            bool originalOrthoMode = false;

            bool gridSnapSettingApplied = false;
            bool originalGridSnapState = false;

            // Stays null until RunStretchWorkflow creates the preview conduit; it is passed by ref
            // so the finally block can disable it even when the workflow returns early or throws.
            FENSABEX_STRETCH_Conduit conduit = null;

            try
            {
                // Orthoモードを無効化
                try
                {
                    // The flag is set right after the read succeeds, so restoring happens even if
                    // turning Ortho off throws afterwards.
                    originalOrthoMode = Rhino.ApplicationSettings.ModelAidSettings.Ortho;
                    orthoSettingApplied = true;
                    if (originalOrthoMode)
                    {
                        Rhino.ApplicationSettings.ModelAidSettings.Ortho = false;
                    }
                    RhinoApp.WriteLine(ql.sc.kG() + (originalOrthoMode ? ql.sc.kH() : ql.sc.kg()) + ql.sc.kh());
                }
                catch (Exception settingEx)
                {
                    RhinoApp.WriteLine(ql.sc.kI() + settingEx.Message);
                }

                // グリッドスナップを無効化
                try
                {
                    // Same save-then-disable pattern as for Ortho, kept in its own try so a
                    // failure here does not skip the Ortho handling or the workflow.
                    originalGridSnapState = Rhino.ApplicationSettings.ModelAidSettings.GridSnap;
                    gridSnapSettingApplied = true;
                    if (originalGridSnapState)
                    {
                        Rhino.ApplicationSettings.ModelAidSettings.GridSnap = false;
                    }
                    RhinoApp.WriteLine(ql.sc.ki() + (originalGridSnapState ? ql.sc.kH() : ql.sc.kg()) + ql.sc.kh());
                }
                catch (Exception settingEx)
                {
                    RhinoApp.WriteLine(ql.sc.kJ() + settingEx.Message);
                }

                // Rhinoドキュメント取得
                RhinoDoc actualDoc = RhinoDoc.ActiveDoc;

                // Without an active document there is nothing to select from, so the command fails
                // before any prompt is shown.
                if (actualDoc == null)
                {
                    RhinoApp.WriteLine(ql.sc.BK());
                    return Result.Failure;
                }

                // The workflow's Result is returned directly; the finally block still runs
                // afterwards to disable the conduit and restore settings.
                return RunStretchWorkflow(actualDoc, ref conduit);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.kj() + ex.Message);
                return Result.Failure;
            }
            finally
            {
                // The conduit is switched off and the views redrawn so no preview is left on
                // screen after the command ends; any error here is swallowed so the settings
                // restore below still runs.
                if (conduit != null)
                {
                    try
                    {
                        conduit.Enabled = false;
                        if (RhinoDoc.ActiveDoc != null)
                        {
                            RhinoDoc.ActiveDoc.Views.Redraw();
                        }
                    }
                    catch { }
                }
                // Writes back the saved value even when it was already false, which is harmless
                // and keeps the restore unconditional once the value was captured.
                if (orthoSettingApplied)
                {
                    try
                    {
                        Rhino.ApplicationSettings.ModelAidSettings.Ortho = originalOrthoMode;
                        RhinoApp.WriteLine(ql.sc.kK() + (originalOrthoMode ? ql.sc.kH() : ql.sc.kg()) + ql.sc.Bc());
                    }
                    catch (Exception settingEx)
                    {
                        RhinoApp.WriteLine(ql.sc.kk() + settingEx.Message);
                    }
                }

                if (gridSnapSettingApplied)
                {
                    try
                    {
                        Rhino.ApplicationSettings.ModelAidSettings.GridSnap = originalGridSnapState;
                        RhinoApp.WriteLine(ql.sc.kL() + (originalGridSnapState ? ql.sc.kH() : ql.sc.kg()) + ql.sc.Bc());
                    }
                    catch (Exception settingEx)
                    {
                        RhinoApp.WriteLine(ql.sc.kl() + settingEx.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Performs select, catch, base, target, then apply, returning Cancel at any aborted prompt
        /// or empty result. out_conduit is assigned as soon as the preview exists so the caller can
        /// clean it up. All object edits go inside a single undo record that is closed in a finally
        /// block.
        /// </summary>
        private Result RunStretchWorkflow(RhinoDoc doc, ref FENSABEX_STRETCH_Conduit out_conduit)
        {
            RhinoApp.WriteLine(ql.sc.kM());

            // 対象オブジェクトの選択
            Rhino.Input.Custom.GetObject go = new Rhino.Input.Custom.GetObject
            {
                GeometryFilter = ObjectType.Curve | ObjectType.Surface | ObjectType.Brep | ObjectType.Extrusion | ObjectType.Mesh | ObjectType.InstanceReference | ObjectType.SubD,
                SubObjectSelect = false,
                GroupSelect = true
            };
            // GetMultiple(1, 0) asks for at least one object with no upper limit, and pre-selected
            // objects are accepted.
            go.SetCommandPrompt(ql.sc.km());
            go.AcceptNothing(true);
            go.EnablePreSelect(true, true);
            go.GetMultiple(1, 0);

            if (go.CommandResult() != Result.Success)
            {
                RhinoApp.WriteLine(ql.sc.kN());
                return Result.Cancel;
            }

            // The explicit count check below covers a selection that ends without any objects even
            // though the get returned success.
            List<RhinoObject> sourceObjects = new List<RhinoObject>();
            for (int i = 0; i < go.ObjectCount; i++)
            {
                sourceObjects.Add(go.Object(i).Object());
            }

            if (sourceObjects.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.kn());
                return Result.Cancel;
            }

            global::A.H.A(ql.sc.kO() + sourceObjects.Count.ToString());

            // SubD objects cannot be mixed with other types, and only one SubD is allowed. For
            // example, one SubD plus one Brep fails, two SubDs fail, and exactly one SubD switches
            // point catching to single nearest-vertex mode.
            int subDObjectCount = sourceObjects.Count(obj => obj.Geometry is SubD);
            int nonSubDObjectCount = sourceObjects.Count - subDObjectCount;
            bool selectedSubDisSingle = false;

            if (subDObjectCount > 0 && nonSubDObjectCount > 0)
            {
                RhinoApp.WriteLine(ql.sc.ko());
                RhinoApp.WriteLine(ql.sc.kP());
                return Result.Failure;
            }
            else if (subDObjectCount > 1)
            {
                RhinoApp.WriteLine(ql.sc.kp());
                RhinoApp.WriteLine(ql.sc.kQ());
                return Result.Failure;
            }
            else if (subDObjectCount == 1)
            {
                selectedSubDisSingle = true;
            }

            // スナップ対象頂点の事前収集
            List<Point3d> allSnappableVertices = new List<Point3d>();
            // Collects the points that can be caught from all selected objects into one flat list;
            // shared corners of different objects appear more than once, which is harmless because
            // movability is tested by distance.
            CollectVerticesForSnapping(sourceObjects, allSnappableVertices);

            global::A.H.A(ql.sc.kq() + allSnappableVertices.Count.ToString() +
                           ql.sc.kR() + selectedSubDisSingle.ToString() + ql.sc.N());

            // An empty list means no selected geometry had a supported point type, so there is
            // nothing the user could catch.
            if (allSnappableVertices.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.kr());
                return Result.Cancel;
            }

            // The conduit gets its own copy of the snappable points so later changes to the list
            // used for catching do not reach the preview.
            FENSABEX_STRETCH_Conduit stretchConduit = new FENSABEX_STRETCH_Conduit
            {
                AllPts = new List<Point3d>(allSnappableVertices),
                Enabled = true
            };
            // Handed to the caller before anything else can fail, so the finally block in
            // RunCommand can disable it.
            out_conduit = stretchConduit;

            doc.Views.Redraw();

            List<Point3d> caughtControlPoints = new List<Point3d>();

            // A single SubD only allows one nearest control-net vertex to be caught; all other
            // selections use the window-style catch, which can also fall back to nearest-vertex
            // mode.
            if (selectedSubDisSingle)
            {
                if (!CustomGetPoint_Subd(allSnappableVertices, ql.sc.kS(), caughtControlPoints))
                {
                    return Result.Cancel;
                }
            }
            else
            {
                if (!CustomGetPoint_Normal(allSnappableVertices, caughtControlPoints))
                {
                    return Result.Cancel;
                }
            }

            // The window catch can succeed yet enclose no points, so an empty result is checked
            // here rather than inside the helpers.
            if (caughtControlPoints.Count == 0)
            {
                RhinoApp.WriteLine(ql.sc.ks());
                return Result.Cancel;
            }

            // Gives the conduit the caught points as a copy, then redraws so they show before the
            // base point prompt.
            stretchConduit.CaughtPts = new List<Point3d>(caughtControlPoints);
            doc.Views.Redraw();

            Point3d basePoint;
            using (GetPoint gpBase = new GetPoint())
            {
                gpBase.SetCommandPrompt(ql.sc.kT());
                if (gpBase.Get() != GetResult.Point)
                {
                    RhinoApp.WriteLine(ql.sc.kt());
                    return Result.Cancel;
                }
                basePoint = gpBase.Point();
            }

            // The target prompt draws a rubber-band line from the base point and previews every
            // caught point shifted by the current offset.
            Point3d targetPoint;
            using (GetPoint gpTarget = new GetPoint())
            {
                gpTarget.SetCommandPrompt(ql.sc.kU());
                gpTarget.SetBasePoint(basePoint, true);
                gpTarget.DrawLineFromPoint(basePoint, true);

                gpTarget.DynamicDraw += (sender, e) =>
                {
                    try
                    {
                        // Offset from base to cursor. For example, base (0,0,0) and cursor (2,1,0)
                        // draw each caught point 2 along X and 1 along Y, with a line from its old
                        // position.
                        Vector3d currentOffset = e.CurrentPoint - basePoint;
                        Color previewColor = Color.Gold;
                        Color arrowColor = Color.LimeGreen;
                        foreach (Point3d caughtPt in caughtControlPoints)
                        {
                            Point3d movedPt = caughtPt + currentOffset;
                            e.Display.DrawPoint(movedPt, PointStyle.ControlPoint, 4, previewColor);
                            e.Display.DrawLine(caughtPt, movedPt, previewColor, 1);
                        }
                        // The arrow is skipped when the offset is near zero, where a direction has
                        // no meaning.
                        if (!currentOffset.IsTiny())
                        {
                            e.Display.DrawArrow(new Line(basePoint, basePoint + currentOffset), arrowColor);
                        }
                    }
                    catch { }
                };

                if (gpTarget.Get() != GetResult.Point)
                {
                    RhinoApp.WriteLine(ql.sc.ku());
                    return Result.Cancel;
                }
                targetPoint = gpTarget.Point();
            }

            // A near-zero move would change nothing, so the command cancels before opening an undo
            // record.
            var translationVector = targetPoint - basePoint;
            if (translationVector.IsTiny())
            {
                RhinoApp.WriteLine(ql.sc.kV());
                return Result.Cancel;
            }
            global::A.H.A(ql.sc.kv() + translationVector.X.ToString(ql.sc.kW()) + ql.sc.kw() + translationVector.Y.ToString(ql.sc.kW()) + ql.sc.kw() + translationVector.Z.ToString(ql.sc.kW()) + ql.sc.N());

            // A returned serial of 0 is treated as no record open, which the finally block below
            // checks before ending it.
            uint undoRecordSerialNumber = doc.BeginUndoRecord(ql.sc.iv());
            int modifiedObjectCount = 0;
            int unaffectedObjectCount = 0;
            int errorObjectCount = 0;
            List<string> processingErrors = new List<string>();

            try
            {
                // Points match caught points within ten times the model absolute tolerance, with a
                // floor of 1e-6. For example, a tolerance of 0.001 gives 0.01, and a tolerance of
                // 0 gives 1e-6, so exact duplicates still match.
                double stretchTolerance = doc.ModelAbsoluteTolerance * 10.0;
                if (stretchTolerance < 1e-6) stretchTolerance = 1e-6;

                // Each object is processed on its own; an exception from one is caught and counted
                // as an error so the remaining objects are still stretched.
                foreach (var rhinoObject in sourceObjects)
                {
                    string typeName = rhinoObject.Geometry.GetType().Name;
                    string layerName = doc.Layers[rhinoObject.Attributes.LayerIndex].Name;
                    // The log label combines geometry type, layer name and the first eight
                    // characters of the object id.
                    string processingMessage = ql.sc.kX() + typeName + ql.sc.kx() + layerName + ql.sc.kY() + rhinoObject.Id.ToString().Substring(0, 8) + ql.sc.ky();

                    int numAffected = 0;
                    string errorMessageDetail = null;
                    string objResult = ql.sc.kZ();

                    // objResult starts as the kZ() value, so if the call throws before assigning,
                    // the catch below sets the kz() value instead.
                    try
                    {
                        objResult = StretchRhinoObject(doc, rhinoObject, caughtControlPoints, translationVector, stretchTolerance, out numAffected, out errorMessageDetail);
                    }
                    catch (Exception exObj)
                    {
                        objResult = ql.sc.kz();
                        errorMessageDetail = ql.sc.LA() + exObj.Message;
                    }


                    // The returned string is matched against La() for a modified object and kZ()
                    // for one with no caught points; any other value, including kz(), is counted
                    // and listed as an error.
                    if (objResult == ql.sc.La())
                    {
                        modifiedObjectCount++;
                        global::A.H.A(processingMessage + ql.sc.LB() + numAffected.ToString() + ql.sc.N());
                    }
                    else if (objResult == ql.sc.kZ())
                    {
                        unaffectedObjectCount++;
                        global::A.H.A(processingMessage + ql.sc.Lb() + (errorMessageDetail != null ? ql.sc.LC() + errorMessageDetail + ql.sc.N() : ql.sc.J()));
                    }
                    else
                    {
                        errorObjectCount++;
                        string finalErrorMsg = processingMessage + ql.sc.Lc() + (errorMessageDetail ?? ql.sc.LD());
                        processingErrors.Add(finalErrorMsg);
                        RhinoApp.WriteLine(ql.sc.Ld() + finalErrorMsg);
                    }
                }

                doc.Views.Redraw();
                RhinoApp.WriteLine(ql.sc.LE());
                RhinoApp.WriteLine(ql.sc.Le() + (selectedSubDisSingle ? ql.sc.Lf() : ql.sc.LF()));
                RhinoApp.WriteLine(ql.sc.LG() + modifiedObjectCount.ToString());
                RhinoApp.WriteLine(ql.sc.Lg() + unaffectedObjectCount.ToString());
                RhinoApp.WriteLine(ql.sc.LH() + errorObjectCount.ToString());

                if (processingErrors.Count > 0)
                {
                    RhinoApp.WriteLine(ql.sc.Lh());
                    foreach (var err in processingErrors)
                    {
                        RhinoApp.WriteLine(ql.sc.LI() + err);
                    }
                }
                // Success is returned even when some objects failed; the failures are reported
                // only through the summary counts and error list.
                return Result.Success;
            }
            finally
            {
                // Ending the record here means the undo record closes on both normal return and
                // exception.
                if (undoRecordSerialNumber != 0)
                {
                    doc.EndUndoRecord(undoRecordSerialNumber);
                }
            }
        }

        /// <summary>
        /// Adds, for each supported geometry type, the same points that the matching Process method
        /// later tests with isMovable. Vertices for polylines, lines, Breps, extrusions, meshes and
        /// SubD control nets are added, as are control points for NURBS surfaces and other curves
        /// and the insertion point for blocks. Objects of any other type add nothing.
        /// </summary>
        private static void CollectVerticesForSnapping(List<RhinoObject> sourceObjects, List<Point3d> collectedVertices)
        {
            foreach (var rhinoObj in sourceObjects)
            {
                var geometry = rhinoObj.Geometry;
                // PolylineCurve and LineCurve are tested before the generic Curve branch because
                // both are curves; otherwise their points would come from a NURBS conversion
                // instead of their own vertices.
                if (geometry is PolylineCurve plCurve)
                {
                    Polyline polyline = plCurve.ToPolyline();
                    if (polyline != null)
                    {
                        for (int i = 0; i < polyline.Count; i++)
                        {
                            collectedVertices.Add(polyline[i]);
                        }
                    }
                }
                else if (geometry is LineCurve lineCurve)
                {
                    collectedVertices.Add(lineCurve.Line.From);
                    collectedVertices.Add(lineCurve.Line.To);
                }
                else if (geometry is Brep brep)
                {
                    foreach (BrepVertex v in brep.Vertices)
                    {
                        collectedVertices.Add(v.Location);
                    }
                }
                else if (geometry is Extrusion extrusion)
                {
                    // Vertices come from a Brep conversion, the same conversion
                    // ProcessExtrusionObject edits, so caught points line up with what is moved.
                    Brep extrusionBrep = extrusion.ToBrep();
                    if (extrusionBrep != null)
                    {
                        foreach (BrepVertex v in extrusionBrep.Vertices)
                        {
                            collectedVertices.Add(v.Location);
                        }
                    }
                }
                else if (geometry is Mesh mesh)
                {
                    // Mesh vertices are single-precision and are widened to Point3d as they are
                    // added.
                    for (int i = 0; i < mesh.Vertices.Count; i++)
                    {
                        collectedVertices.Add(mesh.Vertices[i]);
                    }
                }
                else if (geometry is SubD subd)
                {
                    // SubD vertices are walked as a linked list from First through Next, taking
                    // control-net points, which match the ControlNet location used when they are
                    // moved.
                    for (var v = subd.Vertices.First; v != null; v = v.Next)
                    {
                        collectedVertices.Add(v.ControlNetPoint);
                    }
                }
                else if (geometry is NurbsSurface nurbsSurf)
                {
                    for (int i = 0; i < nurbsSurf.Points.CountU; i++)
                    {
                        for (int j = 0; j < nurbsSurf.Points.CountV; j++)
                        {
                            collectedVertices.Add(nurbsSurf.Points.GetControlPoint(i, j).Location);
                        }
                    }
                }
                else if (geometry is InstanceReferenceGeometry)
                {
                    // Only the insertion point of a block instance can be caught, so a block is
                    // moved as a whole or not at all.
                    if (rhinoObj is InstanceObject instObj)
                    {
                        collectedVertices.Add(instObj.InsertionPoint);
                    }
                }
                else if (geometry is Curve curve)
                {
                    // 汎用的なNurbsCurveからのCV抽出を試みる
                    NurbsCurve nc = curve.ToNurbsCurve();
                    // Any other curve type contributes the control points of its NURBS form, the
                    // same conversion ProcessGenericCurveObject edits.
                    if (nc != null)
                    {
                        for (int i = 0; i < nc.Points.Count; i++)
                        {
                            collectedVertices.Add(nc.Points[i].Location);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for one point and catches the single snappable point nearest to it, with no
        /// distance limit. Ties keep the first point in list order because the comparison is
        /// strict. Returns false on a cancelled pick or an empty list, and appends exactly one
        /// point otherwise.
        /// </summary>
        private static bool CustomGetPoint_Subd(List<Point3d> snappablePoints, string prompt, List<Point3d> caughtPoints)
        {
            Point3d picked;
            using (GetPoint gp = new GetPoint())
            {
                gp.SetCommandPrompt(prompt);

                if (gp.Get() != GetResult.Point)
                {
                    RhinoApp.WriteLine(ql.sc.Li());
                    return false;
                }
                picked = gp.Point();
            }

            // Starting at double.MaxValue means any first point replaces it; closestPt stays Unset
            // only when the list is empty.
            double minDist = double.MaxValue;
            Point3d closestPt = Point3d.Unset;

            foreach (Point3d p in snappablePoints)
            {
                double d = p.DistanceTo(picked);
                if (d < minDist)
                {
                    minDist = d;
                    closestPt = p;
                }
            }

            if (closestPt == Point3d.Unset)
            {
                RhinoApp.WriteLine(ql.sc.LJ());
                return false;
            }

            caughtPoints.Add(closestPt);
            global::A.H.A(ql.sc.Lj() + closestPt.ToString() + ql.sc.LK() + minDist.ToString(ql.sc.Lk()) + ql.sc.N());
            return true;
        }

        /// <summary>
        /// Catches points with a two-point window. The first pick sets an anchor, or, if the toggle
        /// is switched on, hands off to the nearest-vertex pick. The second pick defines a box that
        /// tests only two of the three axes, chosen by GetDominantAxis. Matching points are
        /// appended without deduplication; returns false only on a cancelled prompt.
        /// </summary>
        private static bool CustomGetPoint_Normal(List<Point3d> snappablePoints, List<Point3d> caughtPoints)
        {
            bool snapExactVertex = false;
            Point3d pickedPointAnchor = Point3d.Unset;
            Point3d secondPoint = Point3d.Unset;

            using (GetPoint gpAnchor = new GetPoint())
            {
                gpAnchor.SetCommandPrompt(ql.sc.LL());
                // The toggle starts off; switching it on in the loop below ends anchor picking and
                // moves to nearest-vertex mode.
                OptionToggle snapToggle = new OptionToggle(false, ql.sc.Ll(), ql.sc.LM());
                gpAnchor.AddOptionToggle(ql.sc.Lm(), ref snapToggle);

                // Loops so that changing the toggle back to off re-prompts for the anchor instead
                // of leaving; any result other than a point or an option ends the catch with
                // false.
                while (true)
                {
                    var res = gpAnchor.Get();
                    if (res == GetResult.Point)
                    {
                        pickedPointAnchor = gpAnchor.Point();
                        break;
                    }
                    else if (res == GetResult.Option)
                    {
                        if (snapToggle.CurrentValue) { snapExactVertex = true; break; }
                        continue;
                    }
                    else
                    {
                        RhinoApp.WriteLine(ql.sc.LN());
                        return false;
                    }
                }
            }

            if (snapExactVertex)
            {
                return CustomGetPoint_Subd(snappablePoints, ql.sc.Ln(), caughtPoints);
            }

            // The second prompt draws the rectangle and highlights the points that would be
            // caught, using the same axis choice and range test as the final selection below.
            using (GetPoint gpSecond = new GetPoint())
            {
                gpSecond.SetCommandPrompt(ql.sc.LO());
                gpSecond.SetBasePoint(pickedPointAnchor, true);

                gpSecond.DynamicDraw += (sender, e) =>
                {
                    try
                    {
                        Point3d currentPoint = e.CurrentPoint;
                        // The rectangle lies in the plane perpendicular to the chosen axis, at the
                        // midpoint of the two picks along that axis.
                        int previewAxis = GetDominantAxis(pickedPointAnchor, currentPoint);
                        GetRectangleCorners(pickedPointAnchor, currentPoint, previewAxis, out Point3d corner1, out Point3d corner2, out Point3d corner3, out Point3d corner4);
                        Color rectangleColor = Color.LimeGreen;
                        e.Display.DrawLine(corner1, corner2, rectangleColor, 2);
                        e.Display.DrawLine(corner2, corner3, rectangleColor, 2);
                        e.Display.DrawLine(corner3, corner4, rectangleColor, 2);
                        e.Display.DrawLine(corner4, corner1, rectangleColor, 2);

                        double previewMinX = Math.Min(pickedPointAnchor.X, currentPoint.X);
                        double previewMaxX = Math.Max(pickedPointAnchor.X, currentPoint.X);
                        double previewMinY = Math.Min(pickedPointAnchor.Y, currentPoint.Y);
                        double previewMaxY = Math.Max(pickedPointAnchor.Y, currentPoint.Y);
                        double previewMinZ = Math.Min(pickedPointAnchor.Z, currentPoint.Z);
                        double previewMaxZ = Math.Max(pickedPointAnchor.Z, currentPoint.Z);
                        // The axis returned by GetDominantAxis is left out of the range test, so a
                        // candidate matches on that axis at any coordinate.
                        bool previewCheckX = (previewAxis != 0);
                        bool previewCheckY = (previewAxis != 1);
                        bool previewCheckZ = (previewAxis != 2);

                        foreach (Point3d candidatePt in snappablePoints)
                        {
                            bool xMatches = !previewCheckX || (candidatePt.X >= previewMinX && candidatePt.X <= previewMaxX);
                            bool yMatches = !previewCheckY || (candidatePt.Y >= previewMinY && candidatePt.Y <= previewMaxY);
                            bool zMatches = !previewCheckZ || (candidatePt.Z >= previewMinZ && candidatePt.Z <= previewMaxZ);

                            if (xMatches && yMatches && zMatches)
                            {
                                e.Display.DrawPoint(candidatePt, PointStyle.ControlPoint, 7, Color.Cyan);
                            }
                        }
                    }
                    catch { }
                };

                if (gpSecond.Get() != GetResult.Point)
                {
                    RhinoApp.WriteLine(ql.sc.Lo());
                    return false;
                }
                secondPoint = gpSecond.Point();
            }

            // Same rule as the preview. For example, anchor (0,0,0) and second point (10,5,1) give
            // dX 10, dY 5 and dZ 1, so axis 2. The points caught are those with 0≤X≤10 and 0≤Y≤5
            // at any Z.
            int dominantAxisIndex = GetDominantAxis(pickedPointAnchor, secondPoint);
            bool checkX = (dominantAxisIndex != 0);
            bool checkY = (dominantAxisIndex != 1);
            bool checkZ = (dominantAxisIndex != 2);

            double minX = Math.Min(pickedPointAnchor.X, secondPoint.X);
            double maxX = Math.Max(pickedPointAnchor.X, secondPoint.X);
            double minY = Math.Min(pickedPointAnchor.Y, secondPoint.Y);
            double maxY = Math.Max(pickedPointAnchor.Y, secondPoint.Y);
            double minZ = Math.Min(pickedPointAnchor.Z, secondPoint.Z);
            double maxZ = Math.Max(pickedPointAnchor.Z, secondPoint.Z);

            // Bounds are inclusive, so points lying exactly on the window edge are caught.
            foreach (Point3d snappablePt in snappablePoints)
            {
                bool pointXMatches = !checkX || (snappablePt.X >= minX && snappablePt.X <= maxX);
                bool pointYMatches = !checkY || (snappablePt.Y >= minY && snappablePt.Y <= maxY);
                bool pointZMatches = !checkZ || (snappablePt.Z >= minZ && snappablePt.Z <= maxZ);

                if (pointXMatches && pointYMatches && pointZMatches)
                {
                    caughtPoints.Add(snappablePt);
                }
            }
            string axisDescription;
            switch (dominantAxisIndex) { case 0: axisDescription = ql.sc.Ho(); break; case 1: axisDescription = ql.sc.Lp(); break; default: axisDescription = ql.sc.LP(); break; }
            global::A.H.A(ql.sc.LQ() + axisDescription + ql.sc.Lq() + caughtPoints.Count.ToString() + ql.sc.LR() + snappablePoints.Count.ToString());
            return true;
        }

        /// <summary>
        /// Returns the index of the axis with the smallest absolute difference between the two
        /// points, with ties favouring Z, then Y, then X. For example, (0,0,0) to (3,3,3) returns
        /// 2, and (0,0,0) to (1,5,9) returns 0.
        /// </summary>
        private static int GetDominantAxis(Point3d p1, Point3d p2)
        {
            double dX = Math.Abs(p2.X - p1.X);
            double dY = Math.Abs(p2.Y - p1.Y);
            double dZ = Math.Abs(p2.Z - p1.Z);

            if (dZ <= dX && dZ <= dY) return 2;
            if (dY <= dX && dY <= dZ) return 1;
            return 0;
        }

        /// <summary>
        /// Builds the four corners of the axis-aligned rectangle spanned by the two points in the
        /// plane that is constant along the given axis. That axis coordinate is set to the midpoint
        /// of the two points, and the corners are ordered around the rectangle so consecutive lines
        /// form its edges.
        /// </summary>
        private static void GetRectangleCorners(Point3d p1, Point3d p2, int dominantAxis, out Point3d c1, out Point3d c2, out Point3d c3, out Point3d c4)
        {
            if (dominantAxis == 2)
            {
                // For example, p1 (0,0,0) and p2 (4,2,2) give z 1 and corners (0,0,1), (4,0,1),
                // (4,2,1) and (0,2,1).
                double z = (p1.Z + p2.Z) / 2.0;
                c1 = new Point3d(p1.X, p1.Y, z);
                c2 = new Point3d(p2.X, p1.Y, z);
                c3 = new Point3d(p2.X, p2.Y, z);
                c4 = new Point3d(p1.X, p2.Y, z);
            }
            else if (dominantAxis == 1)
            {
                double y = (p1.Y + p2.Y) / 2.0;
                c1 = new Point3d(p1.X, y, p1.Z);
                c2 = new Point3d(p2.X, y, p1.Z);
                c3 = new Point3d(p2.X, y, p2.Z);
                c4 = new Point3d(p1.X, y, p2.Z);
            }
            else
            {
                double x = (p1.X + p2.X) / 2.0;
                c1 = new Point3d(x, p1.Y, p1.Z);
                c2 = new Point3d(x, p2.Y, p1.Z);
                c3 = new Point3d(x, p2.Y, p2.Z);
                c4 = new Point3d(x, p1.Y, p2.Z);
            }
        }

        /// <summary>
        /// Routes an object to the Process method for its geometry type and returns that method's
        /// outcome string, count and message. An unsupported type returns kZ() with a detail
        /// message, so it counts as unaffected rather than as an error.
        /// </summary>
        private static string StretchRhinoObject(RhinoDoc doc, RhinoObject rhinoObj, List<Point3d> caughtPoints, Vector3d moveVec, double tolerance, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            // A point is movable when it lies within tolerance of any caught point; this is a
            // linear scan of caught points for every tested point.
            var isMovable = new Func<Point3d, bool>(p => caughtPoints.Any(cp => p.DistanceTo(cp) <= tolerance));

            // The order matters: PolylineCurve and LineCurve must come before the generic Curve
            // branch, which would otherwise take them.
            if (rhinoObj.Geometry is InstanceReferenceGeometry)
            {
                return ProcessInstanceObject(doc, rhinoObj, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is PolylineCurve plCurve)
            {
                return ProcessPolylineCurveObject(doc, rhinoObj, plCurve, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is LineCurve lineCurve)
            {
                return ProcessLineCurveObject(doc, rhinoObj, lineCurve, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is Brep brepGeo)
            {
                return ProcessBrepObject(doc, rhinoObj, brepGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is Extrusion extrusionGeo)
            {
                return ProcessExtrusionObject(doc, rhinoObj, extrusionGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is Mesh meshGeo)
            {
                return ProcessMeshObject(doc, rhinoObj, meshGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is SubD subdGeo)
            {
                return ProcessSubdObject(doc, rhinoObj, subdGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is NurbsSurface nurbsSurfGeo)
            {
                return ProcessNurbsSurfaceObject(doc, rhinoObj, nurbsSurfGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }
            if (rhinoObj.Geometry is Curve curveGeo)
            {
                return ProcessGenericCurveObject(doc, rhinoObj, curveGeo, moveVec, isMovable, out numAffected, out errorMsg);
            }

            errorMsg = ql.sc.Lr() + rhinoObj.Geometry.GetType().Name;
            return ql.sc.kZ();
        }

        /// <summary>
        /// Moves the whole block instance only when its insertion point was caught. The transform
        /// replaces the original, and an empty Guid from Transform is reported as a failure.
        /// </summary>
        private static string ProcessInstanceObject(RhinoDoc doc, RhinoObject rhinoObj, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            InstanceObject instObj = rhinoObj as InstanceObject;
            if (instObj == null) { errorMsg = ql.sc.LS(); return ql.sc.kz(); }
            if (!isMovable(instObj.InsertionPoint)) return ql.sc.kZ();
            if (doc.Objects.Transform(rhinoObj, Transform.Translation(moveVec), true) == Guid.Empty) { errorMsg = ql.sc.Ls(); return ql.sc.kz(); }
            numAffected = 1;
            return ql.sc.La();
        }

        /// <summary>
        /// Moves every caught polyline vertex by the vector and replaces the object with a new
        /// PolylineCurve. On a closed polyline the first and last points coincide, so both match
        /// together and the curve stays closed.
        /// </summary>
        private static string ProcessPolylineCurveObject(RhinoDoc doc, RhinoObject rhinoObj, PolylineCurve plCurve, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            Polyline polyline = plCurve.ToPolyline();
            if (polyline == null || polyline.Count == 0) { errorMsg = ql.sc.LT(); return ql.sc.kz(); }
            for (int i = 0; i < polyline.Count; i++)
            {
                if (isMovable(polyline[i]))
                {
                    polyline[i] = polyline[i] + moveVec;
                    numAffected++;
                }
            }
            // No caught vertex leaves the object untouched and reports it as unaffected instead of
            // replacing it with an identical copy.
            if (numAffected == 0) return ql.sc.kZ();
            if (!doc.Objects.Replace(rhinoObj.Id, new PolylineCurve(polyline))) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Moves either end, both ends or neither. With both ends caught the line is simply
        /// translated and numAffected is 2.
        /// </summary>
        private static string ProcessLineCurveObject(RhinoDoc doc, RhinoObject rhinoObj, LineCurve lineCurve, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            Line ln = lineCurve.Line;
            if (isMovable(ln.From)) { ln.From = ln.From + moveVec; numAffected++; }
            if (isMovable(ln.To)) { ln.To = ln.To + moveVec; numAffected++; }
            if (numAffected == 0) return ql.sc.kZ();
            if (!doc.Objects.Replace(rhinoObj.Id, new LineCurve(ln))) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Works on a duplicate so the document Brep is untouched until the edited copy passes
        /// every check. The caught vertices are collected as component indices and moved together
        /// in one TransformComponent call, using a 1.0 time limit and multiple threads.
        /// </summary>
        private static string ProcessBrepObject(RhinoDoc doc, RhinoObject rhinoObj, Brep brepGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            Brep dupBrep = brepGeo.DuplicateBrep();
            // The duplicate is made deformable before its vertices are moved as components.
            if (!dupBrep.IsDeformable) dupBrep.MakeDeformable();
            List<ComponentIndex> vtxAffected = new List<ComponentIndex>();
            foreach (var v in dupBrep.Vertices)
            {
                if (isMovable(v.Location)) { vtxAffected.Add(v.ComponentIndex()); numAffected++; }
            }
            if (numAffected == 0) return ql.sc.kZ();
            if (!dupBrep.TransformComponent(vtxAffected, Transform.Translation(moveVec), doc.ModelAbsoluteTolerance, 1.0, true)) { errorMsg = ql.sc.LU(); return ql.sc.kz(); }
            // An invalid result is rejected so the original object stays in the document
            // unchanged.
            if (!dupBrep.IsValid) { errorMsg = ql.sc.Lu(); return ql.sc.kz(); }
            if (!doc.Objects.Replace(rhinoObj.Id, dupBrep)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Edits a Brep conversion of the extrusion with the same steps as ProcessBrepObject; the
        /// document object is replaced by that Brep, not by an extrusion.
        /// </summary>
        private static string ProcessExtrusionObject(RhinoDoc doc, RhinoObject rhinoObj, Extrusion extrusionGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            Brep extrusionBrep = extrusionGeo.ToBrep();
            if (extrusionBrep == null) { errorMsg = ql.sc.LV(); return ql.sc.kz(); }
            if (!extrusionBrep.IsDeformable) extrusionBrep.MakeDeformable();
            List<ComponentIndex> vtxAffected = new List<ComponentIndex>();
            foreach (var v in extrusionBrep.Vertices)
            {
                if (isMovable(v.Location)) { vtxAffected.Add(v.ComponentIndex()); numAffected++; }
            }
            if (numAffected == 0) return ql.sc.kZ();
            if (!extrusionBrep.TransformComponent(vtxAffected, Transform.Translation(moveVec), doc.ModelAbsoluteTolerance, 1.0, true)) { errorMsg = ql.sc.LU(); return ql.sc.kz(); }
            if (!extrusionBrep.IsValid) { errorMsg = ql.sc.Lu(); return ql.sc.kz(); }
            if (!doc.Objects.Replace(rhinoObj.Id, extrusionBrep)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Edits a duplicate mesh vertex by vertex and replaces the object only if at least one
        /// vertex moved.
        /// </summary>
        private static string ProcessMeshObject(RhinoDoc doc, RhinoObject rhinoObj, Mesh meshGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            Mesh dupMesh = meshGeo.DuplicateMesh();
            if (dupMesh == null) { errorMsg = ql.sc.Lv(); return ql.sc.kz(); }
            for (int i = 0; i < dupMesh.Vertices.Count; i++)
            {
                Point3d pt = dupMesh.Vertices[i];
                if (isMovable(pt))
                {
                    dupMesh.Vertices.SetVertex(i, pt + moveVec);
                    numAffected++;
                }
            }
            if (numAffected == 0) return ql.sc.kZ();
            if (!doc.Objects.Replace(rhinoObj.Id, dupMesh)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Moves caught control-net vertices of a duplicate SubD in one TransformComponents call; a
        /// returned count of 0 is treated as failure.
        /// </summary>
        private static string ProcessSubdObject(RhinoDoc doc, RhinoObject rhinoObj, SubD subdGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            SubD dupSubd = subdGeo.Duplicate() as SubD;
            if (dupSubd == null) { errorMsg = ql.sc.LW(); return ql.sc.kz(); }
            List<ComponentIndex> vtxAffected = new List<ComponentIndex>();
            for (SubDVertex v = dupSubd.Vertices.First; v != null; v = v.Next)
            {
                if (isMovable(v.ControlNetPoint)) { vtxAffected.Add(v.ComponentIndex()); numAffected++; }
            }

            if (numAffected == 0) return ql.sc.kZ();
            if (dupSubd.TransformComponents(vtxAffected, Transform.Translation(moveVec), SubDComponentLocation.ControlNet) == 0) { errorMsg = ql.sc.Lw(); return ql.sc.kz(); }

            // Clearing the evaluation cache is attempted so the edited control net is
            // re-evaluated; any error from it is ignored and the replace still runs.
            try { dupSubd.ClearEvaluationCache(); } catch { }
            if (!doc.Objects.Replace(rhinoObj.Id, dupSubd)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Edits control points of a duplicate surface in place on its u-by-v grid; each moved
        /// point keeps its original weight.
        /// </summary>
        private static string ProcessNurbsSurfaceObject(RhinoDoc doc, RhinoObject rhinoObj, NurbsSurface nurbsSurfGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            NurbsSurface dupNurbsSurf = nurbsSurfGeo.Duplicate() as NurbsSurface;
            if (dupNurbsSurf == null) { errorMsg = ql.sc.LX(); return ql.sc.kz(); }
            for (int u = 0; u < dupNurbsSurf.Points.CountU; u++)
            {
                for (int v = 0; v < dupNurbsSurf.Points.CountV; v++)
                {
                    ControlPoint cp = dupNurbsSurf.Points.GetControlPoint(u, v);
                    if (isMovable(cp.Location))
                    {
                        dupNurbsSurf.Points.SetControlPoint(u, v, new ControlPoint(cp.Location + moveVec, cp.Weight));
                        numAffected++;
                    }
                }
            }
            if (numAffected == 0) return ql.sc.kZ();
            if (!doc.Objects.Replace(rhinoObj.Id, dupNurbsSurf)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }

        /// <summary>
        /// Converts the curve to NURBS, moves its caught control points and replaces the object
        /// with that NURBS curve, so the object's curve type may change even when only one point
        /// moves.
        /// </summary>
        private static string ProcessGenericCurveObject(RhinoDoc doc, RhinoObject rhinoObj, Curve curveGeo, Vector3d moveVec, Func<Point3d, bool> isMovable, out int numAffected, out string errorMsg)
        {
            numAffected = 0; errorMsg = null;
            NurbsCurve nCurve = curveGeo.ToNurbsCurve();
            if (nCurve == null) { errorMsg = ql.sc.Lx(); return ql.sc.kz(); }
            for (int i = 0; i < nCurve.Points.Count; i++)
            {
                Point3d pt = nCurve.Points[i].Location;
                if (isMovable(pt))
                {
                    nCurve.Points.SetPoint(i, pt + moveVec);
                    numAffected++;
                }
            }
            if (numAffected == 0) return ql.sc.kZ();
            if (!doc.Objects.Replace(rhinoObj.Id, nCurve)) { errorMsg = ql.sc.Lt(); return ql.sc.kz(); }
            return ql.sc.La();
        }
    }
}
