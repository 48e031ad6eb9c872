/*
 * Moves the text of several parallel linear dimensions together along one axis and adds or
 * replaces leader lines for text that ends up outside the arrowhead span. The command first checks
 * that every selected dimension measures purely along X or purely along Y and points the same way
 * in world space. It then asks for a point constrained to the first dimension's text axis, while
 * FENSABEX_DPT2_GetPoint previews the shifted text and dotted leaders. Inside one undo record, it
 * deletes earlier leaders tied to the selected dimensions, re-adds each dimension with its text
 * shifted by the same delta, and deletes the original. Leaders are tagged in their user dictionary
 * with the ID of the dimension they belong to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{

    public static class FENSABEX_DPT2_Validator
    {
        /// <returns>null = the dimension is neither clearly along X nor clearly along Y</returns>
        public static bool? GetExtIsAlongX(LinearDimension ld, double tol)
        {
            // The differences are taken in the dimension's plane coordinates, not in world
            // coordinates.
            double dx = ld.Arrowhead2End.X - ld.Arrowhead1End.X;
            double dy = ld.Arrowhead2End.Y - ld.Arrowhead1End.Y;
            double abDx = Math.Abs(dx);
            double abDy = Math.Abs(dy);

            // With tol 1e-4: dx=10, dy=0 gives true (along X); dx=0, dy=7 gives false; dx=10, dy=5
            // gives null because both exceed tol; dx=dy=0 gives null.
            if (abDx > tol && abDy > tol) { return null; }
            if (abDx < tol && abDy < tol) { return null; }
            return abDx > abDy;
        }

        /// <summary>
        /// Extension line direction in world coordinates is nearly the same (absolute dot product greater than 1 - tol)
        /// </summary>
        public static bool SameWorldDirection(LinearDimension a, LinearDimension b, double tol)
        {
            var da = GetExtDirWorld(a);
            var db = GetExtDirWorld(b);
            // Both vectors are unit length, so the dot product is the cosine of the angle between
            // them. The absolute value treats opposite directions as the same. With tol 1e-4, the
            // limit is about 0.81° between the lines.
            return Math.Abs(da * db) > (1.0 - tol);
        }

        public static Vector3d GetExtDirWorld(LinearDimension ld)
        {
            // Plane coordinates are mapped to world points, so dimensions lying on different
            // planes can be compared.
            var w1 = ld.Plane.PointAt(ld.Arrowhead1End.X, ld.Arrowhead1End.Y);
            var w2 = ld.Plane.PointAt(ld.Arrowhead2End.X, ld.Arrowhead2End.Y);
            var dir = w2 - w1; dir.Unitize(); return dir;
        }
    }

    public static class FENSABEX_DPT2_Cleaner
    {
        public const string MARKER_KEY = "FENSABEX_DPT2_LEADER";
        public const string DIM_GUID_KEY = "FENSABEX_DPT2_DIM_GUID";

        /// <summary>
        /// Deletes leader lines corresponding to the selected dimensions (matched by GUID in user dictionary).
        /// </summary>
        public static int RemoveOldLeaders(RhinoDoc rdoc, List<RhinoObject> dimObjs)
        {
            var targetDimIds = new HashSet<Guid>();
            // The set holds the IDs of the selected dimension objects. A leader is removed only if
            // its stored dimension ID is in this set.
            foreach (var o in dimObjs) { targetDimIds.Add(o.Id); }

            var toDelete = new List<Guid>();
            // IDs are collected during the scan and deleted afterwards, so the object table is not
            // changed while it is being enumerated.
            foreach (var o in rdoc.Objects)
            {
                var line = o.Geometry as LineCurve;
                if (line == null) { continue; }
                var ud = o.Attributes.UserDictionary;
                // Only line curves that carry both keys count as leaders. Other lines are ignored.
                if (!ud.ContainsKey(MARKER_KEY) || !ud.ContainsKey(DIM_GUID_KEY)) { continue; }
                var raw = ud[DIM_GUID_KEY];
                Guid g = Guid.Empty;
                // The stored ID is read either as a Guid or as a parseable string. Anything else,
                // or a failed parse, leaves Guid.Empty and the object is skipped.
                if (raw is Guid) { g = (Guid)raw; }
                else if (raw is string) { Guid.TryParse((string)raw, out g); }
                if (g == Guid.Empty) { continue; }
                if (targetDimIds.Contains(g)) { toDelete.Add(o.Id); }
            }
            int n = 0;
            // Only deletions that succeed are counted in the returned number.
            foreach (var id in toDelete) { if (rdoc.Objects.Delete(id, true)) { n++; } }
            return n;
        }
    }

    public static class FENSABEX_DPT2_LeaderBuilder
    {
        /// <summary>
        /// Determines whether the text center is "outside" the extension line x/y range (strictly less than or greater than the larger/smaller endpoint)
        /// </summary>
        public static bool IsTextOutside(LinearDimension ld, bool extIsAlongX)
        {
            var e1 = ld.Arrowhead1End;
            var e2 = ld.Arrowhead2End;
            var t = ld.TextPosition;
            if (extIsAlongX)
            {
                // The test is strict, so text lying exactly on an endpoint counts as inside. For
                // example, ends at X=0 and X=10 with text at X=12 gives true, and text at X=10
                // gives false.
                double mn = Math.Min(e1.X, e2.X);
                double mx = Math.Max(e1.X, e2.X);
                return (t.X < mn || t.X > mx);
            }
            else
            {
                double mn = Math.Min(e1.Y, e2.Y);
                double mx = Math.Max(e1.Y, e2.Y);
                return (t.Y < mn || t.Y > mx);
            }
        }

        /// <summary>
        /// Arrowhead end closer to the text position.
        /// </summary>
        public static Point2d GetNearArrowhead(LinearDimension ld, bool extIsAlongX)
        {
            var e1 = ld.Arrowhead1End;
            var e2 = ld.Arrowhead2End;
            var t = ld.TextPosition;

            // The distance is the full 2D plane distance, not just along the axis. On a tie, e2 is
            // returned.
            double d1 = t.DistanceTo(e1);
            double d2 = t.DistanceTo(e2);
            if (d1 < d2) { return e1; } else { return e2; }
        }

        /// <summary>
        /// Draw a guide line on the dimension's plane from the nearer arrowhead to the text, with attributes copied from the dimension and a marker added to the user dictionary.
        /// </summary>
        public static Guid? Draw(RhinoDoc rdoc, LinearDimension ld, RhinoObject dimObj, bool extIsAlongX)
        {
            var anchor = GetNearArrowhead(ld, extIsAlongX);
            var textPt = ld.TextPosition;
            // The anchor and the text point are both mapped from plane coordinates to world points
            // on the dimension's plane.
            var p1 = ld.Plane.PointAt(anchor.X, anchor.Y);
            var p2 = ld.Plane.PointAt(textPt.X, textPt.Y);

            var attr = new ObjectAttributes();
            // Only the layer, object colour and colour source are copied. All other attributes
            // keep the defaults of a new ObjectAttributes.
            attr.LayerIndex = dimObj.Attributes.LayerIndex;
            attr.ObjectColor = dimObj.Attributes.ObjectColor;
            attr.ColorSource = dimObj.Attributes.ColorSource;
            attr.UserDictionary.Set(FENSABEX_DPT2_Cleaner.MARKER_KEY, true);
            // The dimension's object ID is stored here. RemoveOldLeaders later compares it against
            // the selected dimension IDs.
            attr.UserDictionary.Set(FENSABEX_DPT2_Cleaner.DIM_GUID_KEY, dimObj.Id);

            Guid id = rdoc.Objects.AddLine(p1, p2, attr);
            // A failed AddLine returns Guid.Empty, which is reported as null.
            return id != Guid.Empty ? id : (Guid?)null;
        }
    }

    public class FENSABEX_DPT2_GetPoint : GetPoint
    {
        private readonly List<LinearDimension> FENSABEX_DPT2_VAR_Dims;
        private readonly bool FENSABEX_DPT2_VAR_ExtIsAlongX;
        /// <summary>
        /// The first dimension's text position when the command started. Every preview delta is
        /// measured from this point.
        /// </summary>
        private readonly Point2d FENSABEX_DPT2_VAR_StartText;
        private readonly System.Drawing.Color FENSABEX_DPT2_VAR_PreviewColor = System.Drawing.Color.FromArgb(0, 255, 255);

        public FENSABEX_DPT2_GetPoint(List<LinearDimension> dims, bool extIsAlongX)
        {
            FENSABEX_DPT2_VAR_Dims = dims;
            FENSABEX_DPT2_VAR_ExtIsAlongX = extIsAlongX;
            // The constructor requires at least one dimension. The caller has already checked that
            // the list is not empty.
            FENSABEX_DPT2_VAR_StartText = dims[0].TextPosition;
        }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            base.OnDynamicDraw(e);

            Point3d cur = e.CurrentPoint;
            double curU, curV;
            // The cursor is projected onto the first dimension's plane, and only the coordinate
            // along the adjustment axis is used.
            FENSABEX_DPT2_VAR_Dims[0].Plane.ClosestParameter(cur, out curU, out curV);
            // Example: start text X=5 and cursor u=12 give a delta of 7, so a dimension whose text
            // is at X=3 previews at X=10. The same delta is applied to every dimension.
            double deltaAxis = FENSABEX_DPT2_VAR_ExtIsAlongX ? curU - FENSABEX_DPT2_VAR_StartText.X : curV - FENSABEX_DPT2_VAR_StartText.Y;

            foreach (var ld in FENSABEX_DPT2_VAR_Dims)
            {
                // The stored dimensions are never modified during the preview, so each frame
                // starts from the original text positions.
                var newTextLocal = FENSABEX_DPT2_VAR_ExtIsAlongX
                    ? new Point2d(ld.TextPosition.X + deltaAxis, ld.TextPosition.Y)
                    : new Point2d(ld.TextPosition.X, ld.TextPosition.Y + deltaAxis);
                var newTextWorld = ld.Plane.PointAt(newTextLocal.X, newTextLocal.Y);

                var txt = ld.PlainText;
                if (!string.IsNullOrEmpty(txt))
                {
                    var drawPlane = ld.Plane;
                    drawPlane.Origin = newTextWorld;
                    // The preview text height is the text height multiplied by the dimension
                    // scale.
                    double height = ld.TextHeight * ld.DimensionScale;
                    string faceName = null;
                    // If the font cannot be read, or the face name is empty, the fallback face
                    // from FENSABEX_DPT3_Tokens is used.
                    try { faceName = ld.Font != null ? ld.Font.LogfontName : null; } catch { faceName = null; }
                    if (string.IsNullOrEmpty(faceName)) { faceName = FENSABEX_DPT3_Tokens.FENSABEX_DPT3_VAR_FallbackFont; }
                    try { e.Display.Draw3dText(txt, FENSABEX_DPT2_VAR_PreviewColor, drawPlane, height, faceName); }
                    catch { e.Display.DrawPoint(newTextWorld, FENSABEX_DPT2_VAR_PreviewColor); }
                }
                else { e.Display.DrawPoint(newTextWorld, FENSABEX_DPT2_VAR_PreviewColor); }

                var e1 = ld.Arrowhead1End;
                var e2 = ld.Arrowhead2End;
                bool newOutside;
                // This applies the same strict outside test as IsTextOutside to the shifted
                // position, so the preview shows a leader exactly when the command would draw one.
                if (FENSABEX_DPT2_VAR_ExtIsAlongX)
                {
                    double mn = Math.Min(e1.X, e2.X), mx = Math.Max(e1.X, e2.X);
                    newOutside = (newTextLocal.X < mn || newTextLocal.X > mx);
                }
                else
                {
                    double mn = Math.Min(e1.Y, e2.Y), mx = Math.Max(e1.Y, e2.Y);
                    newOutside = (newTextLocal.Y < mn || newTextLocal.Y > mx);
                }

                if (newOutside)
                {
                    // The nearer arrowhead is chosen as in GetNearArrowhead: on a tie, e2 is used.
                    double d1 = newTextLocal.DistanceTo(e1);
                    double d2 = newTextLocal.DistanceTo(e2);
                    var chosenEnd = (d1 < d2) ? e1 : e2;
                    var anchor = ld.Plane.PointAt(chosenEnd.X, chosenEnd.Y);
                    e.Display.DrawDottedLine(anchor, newTextWorld, FENSABEX_DPT2_VAR_PreviewColor);
                }
            }
        }
    }

    public class FENSABEX_DPT2 : Command
    {
        public override string EnglishName => "D_PT2";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null) { RhinoApp.WriteLine("[✗] No active document. Open a Rhino file and retry!"); return Result.Failure; }

                var go = new GetObject();
                go.SetCommandPrompt("诶，选中文字类型规则，就定了：左右调距离还是上下调距离，左右就定死了");
                go.GeometryFilter = ObjectType.Annotation;
                go.GroupSelect = true;
                go.SubObjectSelect = false;
                // At least one object must be picked, and there is no upper limit. Group members
                // are selected as a whole group.
                go.GetMultiple(1, 0);
                if (go.CommandResult() != Result.Success) { return Result.Cancel; }

                var lds = new List<LinearDimension>();
                var dimObjs = new List<RhinoObject>();
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    var ro = go.Object(i).Object();
                    var ld = ro.Geometry as LinearDimension;
                    // The Annotation filter also allows text, leaders and other dimension types.
                    // Anything that is not a LinearDimension is skipped here.
                    if (ld == null) { continue; }
                    // Only aligned and rotated linear dimensions are processed
                    if (ld.AnnotationType == AnnotationType.Aligned || ld.AnnotationType == AnnotationType.Rotated)
                    {
                        // Both lists are appended together, so lds[i] and dimObjs[i] always refer
                        // to the same object.
                        lds.Add(ld); dimObjs.Add(ro);
                    }
                }

                if (lds.Count == 0)
                {
                    RhinoApp.WriteLine("[⌷] No valid dimensions, only processes horizontal and vertical distances");
                    RhinoApp.WriteLine("[⌷] Select dimensions (horizontal/vertical) and retry!");
                    return Result.Failure;
                }

                // First check whether this is horizontal distance or vertical distance
                bool? firstAlongX = FENSABEX_DPT2_Validator.GetExtIsAlongX(lds[0], 1e-4);
                if (firstAlongX == null) { RhinoApp.WriteLine("[✗] " + EnglishName + " — Selected dimension is not a pure vertical distance"); RhinoApp.WriteLine("[✗] Select dimensions (horizontal/vertical) and retry!"); return Result.Failure; }
                bool extIsAlongX = firstAlongX.Value;

                for (int i = 1; i < lds.Count; i++)
                {
                    bool? alongX = FENSABEX_DPT2_Validator.GetExtIsAlongX(lds[i], 1e-4);
                    if (alongX == null) { RhinoApp.WriteLine("[✗] " + EnglishName + " — Selected dimension is not a pure vertical distance"); RhinoApp.WriteLine("[✗] Select dimensions (horizontal/vertical) and retry!"); return Result.Failure; }
                    if (alongX.Value != extIsAlongX) { RhinoApp.WriteLine("[✗] " + EnglishName + " — Please select dimensions that are either all horizontal distances or all vertical distances"); RhinoApp.WriteLine("[✗] Select dimensions (all horizontal distances or all vertical distances)"); return Result.Failure; }
                    // Each dimension is compared against the first one, not against its neighbour
                    // in the list.
                    if (!FENSABEX_DPT2_Validator.SameWorldDirection(lds[0], lds[i], 1e-4)) { RhinoApp.WriteLine("[✗] " + EnglishName + " — Extension line directions differ across selected dimensions"); RhinoApp.WriteLine("[✗] Select dimensions from the same group"); return Result.Failure; }
                }

                var view = rdoc.Views.ActiveView;
                var vp = view.ActiveViewport;
                bool wasPerspective = vp.IsPerspectiveProjection;
                Plane savedCPlane = Plane.Unset;

                // In a perspective view, the construction plane is switched to the first
                // dimension's plane for the pick. The saved plane is restored in the finally block
                // below on success, cancel or exception.
                if (wasPerspective)
                {
                    savedCPlane = vp.ConstructionPlane();
                    vp.SetConstructionPlane(lds[0].Plane);
                    rdoc.Views.Redraw();
                }

                try
                {
                    var gp = new FENSABEX_DPT2_GetPoint(lds, extIsAlongX);
                    gp.SetCommandPrompt("Picking a point to place text. Press Enter or Space if not required!");

                    // Constrain picking to a line through the first text position along the adjustment axis
                    var ref0 = lds[0];
                    var t0 = ref0.TextPosition;
                    var p0 = ref0.Plane.PointAt(t0.X, t0.Y);
                    Point3d p1;
                    // The constraint line runs one unit along the adjustment axis from the first
                    // text position, so every picked point lies on that axis line.
                    if (extIsAlongX) { p1 = ref0.Plane.PointAt(t0.X + 1.0, t0.Y); }
                    else { p1 = ref0.Plane.PointAt(t0.X, t0.Y + 1.0); }
                    var constrainLine = new Line(p0, p1);
                    gp.Constrain(constrainLine);

                    if (gp.Get() != GetResult.Point) { return Result.Cancel; }

                    var secondPt = gp.Point();

                    // Removing old leaders, replacing dimensions and drawing new leaders are all
                    // recorded in one undo step.
                    uint undoSerial = rdoc.BeginUndoRecord(EnglishName);
                    try
                    {
                        // This runs before any dimension is replaced, while dimObjs still holds
                        // the IDs that existing leaders point to.
                        FENSABEX_DPT2_Cleaner.RemoveOldLeaders(rdoc, dimObjs);

                        var refLd = lds[0];
                        double uOnPlane, vOnPlane;
                        refLd.Plane.ClosestParameter(secondPt, out uOnPlane, out vOnPlane);
                        var ptInLocal = new Point2d(uOnPlane, vOnPlane);
                        var refStart = refLd.TextPosition;
                        // This uses the same projection and reference point as the preview, so the
                        // final text lands where the preview showed it.
                        double delta = extIsAlongX ? ptInLocal.X - refStart.X : ptInLocal.Y - refStart.Y;

                        for (int i = 0; i < lds.Count; i++)
                        {
                            var origObj = dimObjs[i];
                            // The geometry is duplicated from the document object rather than from
                            // lds[i].
                            var dupGeom = origObj.Geometry.Duplicate() as LinearDimension;
                            if (dupGeom == null) { continue; }

                            // Turning off the default text point lets the custom TextPosition
                            // below take effect instead of the automatic position.
                            dupGeom.UseDefaultTextPoint = false;
                            if (extIsAlongX)
                            {
                                dupGeom.TextPosition = new Point2d(dupGeom.TextPosition.X + delta, dupGeom.TextPosition.Y);
                            }
                            else
                            {
                                dupGeom.TextPosition = new Point2d(dupGeom.TextPosition.X, dupGeom.TextPosition.Y + delta);
                            }

                            // The outside test is made on the shifted copy, so a leader appears
                            // only for text outside the arrowhead span after the move.
                            bool newOutside = FENSABEX_DPT2_LeaderBuilder.IsTextOutside(dupGeom, extIsAlongX);

                            var attr = origObj.Attributes.Duplicate();
                            Guid newId = rdoc.Objects.AddLinearDimension(dupGeom, attr);
                            if (newId != Guid.Empty)
                            {
                                // The original is deleted only if the new dimension was added. If
                                // adding fails, the original stays and no leader is drawn.
                                rdoc.Objects.Delete(origObj.Id, true);

                                if (newOutside)
                                {
                                    var newObj = rdoc.Objects.FindId(newId);
                                    // The leader is tied to the new object's ID. A later run on
                                    // the replaced dimensions therefore finds and removes it.
                                    if (newObj != null) { FENSABEX_DPT2_LeaderBuilder.Draw(rdoc, dupGeom, newObj, extIsAlongX); }
                                }
                            }
                        }
                    }
                    finally { rdoc.EndUndoRecord(undoSerial); }

                    rdoc.Views.Redraw();
                    return Result.Success;
                }
                finally
                {
                    // The construction plane is restored only if it was changed, that is, only for
                    // a perspective view.
                    if (wasPerspective)
                    {
                        vp.SetConstructionPlane(savedCPlane);
                        rdoc.Views.Redraw();
                    }
                }
            }
            catch (Exception ex) { RhinoApp.WriteLine("[✗] " + EnglishName + " failed: " + ex.Message); RhinoApp.WriteLine("[✗] Process Error. Exiting... Your click was heard!"); return Result.Failure; }
        }
    }
}
