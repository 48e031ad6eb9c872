/*
 * Implements a Rhino command that draws a revision cloud around a rectangular region, either as
 * one closed curve of outward arcs or as a group of planar crescent breps. RunCommand loads the
 * saved settings into the dialog and saves the accepted result. It then gets a bounding box and a
 * flat axis, either from two picked corners or from the union of the selected objects' boxes. A
 * layer named from the base name and mode is found or created, and its colour is set to the mode
 * colour. GetRectCorners turns the box into a rectangle in the plane across the flat axis. The two
 * builders split each side into arc segments whose height is derived from a percentage of the
 * rectangle size.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace VELBEREX
{
    public class FENSABEX_REVCLOUD : Command
    {
        /// <summary>
        /// Command name that users type to run this command.
        /// </summary>
        public override string EnglishName { get { return "FENSABEX_REVCLOUD"; } }
        /// <summary>
        /// Rhino 명령 실행 진입점입니다.
        /// Eto 다이얼로그로 스타일/색상/범위/구름 폭을 입력받고,
        /// 바운딩박스 기반으로 구름(또는 곡선) 지오메트리를 생성해
        /// 모델에 객체 + 레이어를 추가합니다.
        /// </summary>
        /// <param name="doc">현재 활성 도큐멘트</param>
        /// <param name="mode">명령 실행 모드</param>
        /// <returns>명령 결과</returns>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc activeDoc = RhinoDoc.ActiveDoc;
                if (activeDoc == null) { RhinoApp.WriteLine("Rhino 문서가 없습니다."); return Result.Failure; }

                // The stored settings seed the dialog; a null or unaccepted result ends the
                // command as cancelled before anything is written.
                var dlgResult = new FENSABEX_REVCLOUD_Dialog(FENSABEX_REVCLOUD_CfgIO.Load()).ShowModal(RhinoEtoApp.MainWindow);
                if (dlgResult == null || !dlgResult.Accepted) return Result.Cancel;

                // Settings are saved as soon as the dialog is accepted, so they persist even if
                // the region pick below is cancelled.
                FENSABEX_REVCLOUD_CfgIO.Save(dlgResult);

                BoundingBox bounds;
                FENSABEX_REVCLOUD_FlatAxis axis;
                // DrawRect asks for two corner points; any other range value derives the box from
                // selected objects.
                bool ok = dlgResult.Range == FENSABEX_REVCLOUD_Range.DrawRect
                    ? TryGetPlaneBounds(out bounds, out axis)
                    : TryGetObjectsBounds(out bounds, out axis);
                if (!ok) return Result.Cancel;

                // The layer suffix comes from the mode. Add gives "-REV", Change gives "-CHG", and
                // every other mode gives "-QST". For example, base name "A" with Change gives
                // layer "A-CHG".
                string suffix = dlgResult.Mode == FENSABEX_REVCLOUD_Mode.Add ? "-REV" :
                                dlgResult.Mode == FENSABEX_REVCLOUD_Mode.Change ? "-CHG" : "-QST";
                string fullLayer = dlgResult.BaseName + suffix;

                Color modeColor = dlgResult.Mode == FENSABEX_REVCLOUD_Mode.Add ? Color.Red :
                                  (dlgResult.Mode == FENSABEX_REVCLOUD_Mode.Change ? Color.Yellow : Color.Cyan);
                // Returns the index of an existing or new layer; a negative index aborts before
                // any geometry is added.
                int layerIdx = EnsureLayer(activeDoc, fullLayer, modeColor);
                if (layerIdx < 0) { RhinoApp.WriteLine("레이어 생성 실패: " + fullLayer); RhinoApp.WriteLine("생성을 취소했습니다."); return Result.Failure; }

                // Normal style adds a single closed curve, and every other style adds crescent
                // breps.
                if (dlgResult.Style == FENSABEX_REVCLOUD_Style.Normal)
                {
                    var curve = BuildCurveOnly(bounds, axis, dlgResult.BulgePct, activeDoc);
                    if (curve == null) { RhinoApp.WriteLine("곡선 생성 실패"); return Result.Failure; }

                    var attr = new ObjectAttributes();
                    attr.LayerIndex = layerIdx;
                    activeDoc.Objects.AddCurve(curve, attr);
                }
                else
                {
                    var breps = BuildRevCloudBreps(bounds, axis, dlgResult.BulgePct, activeDoc);
                    if (breps != null && breps.Count > 0)
                    {
                        var attr = new ObjectAttributes();
                        attr.LayerIndex = layerIdx;

                        // The group is created before the breps are added, so that all pieces of
                        // one cloud can be selected together.
                        int groupIndex = activeDoc.Groups.Add();

                        var added = new List<Guid>();
                        foreach (var br in breps)
                        {
                            if (br == null) continue;
                            var id = activeDoc.Objects.AddBrep(br, attr);
                            // Only breps that were actually added go into the group.
                            if (id != Guid.Empty) added.Add(id);
                        }

                        if (added.Count > 0) activeDoc.Groups.AddToGroup(groupIndex, added);
                    }
                    else
                    {
                        RhinoApp.WriteLine("브렙 생성 실패 (입력 폭이 너무 작거나 박스 치수가 비정상)");
                        return Result.Failure;
                    }
                }

                activeDoc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine($"{EnglishName} : 예외 발생 - {ex.Message}");
                RhinoApp.WriteLine("후속 조치: 입력값 또는 선택 영역을 확인 후 다시 시도하세요.");
                return Result.Failure;
            }
        }

        /// <summary>
        /// Builds the box from two picked corners. The flat axis is the one along which the corners
        /// differ least, so the rectangle lies in the other two axes. Returns false when either
        /// pick is cancelled or fails.
        /// </summary>
        private static bool TryGetPlaneBounds(out BoundingBox bounds, out FENSABEX_REVCLOUD_FlatAxis axis)
        {
            bounds = BoundingBox.Empty;
            axis = FENSABEX_REVCLOUD_FlatAxis.Z;

            // Ortho is switched off for the second pick and restored in finally, so the second
            // corner can be placed diagonally.
            bool oldOrtho = Rhino.ApplicationSettings.ModelAidSettings.Ortho;

            try
            {
                Rhino.ApplicationSettings.ModelAidSettings.Ortho = false;

                var gp1 = new GetPoint();
                gp1.SetCommandPrompt("구름을 생성할 영역의 첫 번째 코너 지정");
                if (gp1.Get() != GetResult.Point) return false;
                Point3d p1 = gp1.Point();

                var gp2 = new GetPoint();
                gp2.SetCommandPrompt("구름을 생성할 영역의 두 번째 코너 지정 (직각/대각)");
                gp2.PermitOrthoSnap(false);
                // The preview draws the rectangle that the final pick will produce. It uses the
                // same smallest-delta axis rule and holds the flat coordinate at the first corner.
                gp2.DynamicDraw += (sender, e) =>
                {
                    Point3d cur = e.CurrentPoint;
                    double dx = Math.Abs(cur.X - p1.X);
                    double dy = Math.Abs(cur.Y - p1.Y);
                    double dz = Math.Abs(cur.Z - p1.Z);

                    Point3d c1;
                    Point3d c2;
                    Point3d c3;
                    Point3d c4;

                    // On ties the Z axis wins first, then Y, and X is used only when it is
                    // strictly smallest.
                    if (dz <= dx && dz <= dy)
                    {
                        c1 = new Point3d(p1.X, p1.Y, p1.Z);
                        c2 = new Point3d(cur.X, p1.Y, p1.Z);
                        c3 = new Point3d(cur.X, cur.Y, p1.Z);
                        c4 = new Point3d(p1.X, cur.Y, p1.Z);
                    }
                    else if (dy <= dx && dy <= dz)
                    {
                        c1 = new Point3d(p1.X, p1.Y, p1.Z);
                        c2 = new Point3d(cur.X, p1.Y, p1.Z);
                        c3 = new Point3d(cur.X, p1.Y, cur.Z);
                        c4 = new Point3d(p1.X, p1.Y, cur.Z);
                    }
                    else
                    {
                        c1 = new Point3d(p1.X, p1.Y, p1.Z);
                        c2 = new Point3d(p1.X, cur.Y, p1.Z);
                        c3 = new Point3d(p1.X, cur.Y, cur.Z);
                        c4 = new Point3d(p1.X, p1.Y, cur.Z);
                    }

                    var edgeColor = Color.FromArgb(180, 255, 180, 0);
                    e.Display.DrawLine(c1, c2, edgeColor, 2);
                    e.Display.DrawLine(c2, c3, edgeColor, 2);
                    e.Display.DrawLine(c3, c4, edgeColor, 2);
                    e.Display.DrawLine(c4, c1, edgeColor, 2);
                };

                if (gp2.Get() != GetResult.Point) return false;
                Point3d p2 = gp2.Point();

                double dx2 = Math.Abs(p2.X - p1.X);
                double dy2 = Math.Abs(p2.Y - p1.Y);
                double dz2 = Math.Abs(p2.Z - p1.Z);

                // Example: p1 (0,0,0) and p2 (10,5,0.2) give dz 0.2, the smallest delta, so the
                // axis is Z and the rectangle is 10 by 5 in XY.
                if (dz2 <= dx2 && dz2 <= dy2) axis = FENSABEX_REVCLOUD_FlatAxis.Z;
                else if (dy2 <= dx2 && dy2 <= dz2) axis = FENSABEX_REVCLOUD_FlatAxis.Y;
                else axis = FENSABEX_REVCLOUD_FlatAxis.X;

                // The box keeps the small extent along the flat axis; GetRectCorners later places
                // the rectangle at the midpoint of that extent.
                bounds = new BoundingBox(
                    new Point3d(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Min(p1.Z, p2.Z)),
                    new Point3d(Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y), Math.Max(p1.Z, p2.Z)));

                RhinoApp.WriteLine("박스 생성 축(AUTO): " + axis.ToString() + ", 폭 " + dx2.ToString("0.###") + ", 높이 " + dy2.ToString("0.###") + ", 깊이 " + dz2.ToString("0.###") + " (불러온 도면 단위 기준)");

                // Coincident corners still give a valid box, but its zero width and height make
                // both builders return nothing.
                return bounds.IsValid;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("생성 영역 선택 중 오류: " + ex.Message);
                return false;
            }
            finally
            {
                Rhino.ApplicationSettings.ModelAidSettings.Ortho = oldOrtho;
            }
        }
        /// <summary>
        /// Builds the box from one or more picked objects or groups. It unions their bounding boxes
        /// and picks the thinnest axis as the flat axis.
        /// </summary>
        private static bool TryGetObjectsBounds(out BoundingBox bounds, out FENSABEX_REVCLOUD_FlatAxis axis)
        {
            bounds = BoundingBox.Empty;
            axis = FENSABEX_REVCLOUD_FlatAxis.Z;

            try
            {
                var objPick = new GetObject();
                objPick.SetCommandPrompt("구름을 생성할 객체 또는 그룹 선택");
                objPick.GeometryFilter = ObjectType.AnyObject;
                objPick.SubObjectSelect = false;
                objPick.GroupSelect = true;

                // At least one object is required, and there is no upper limit.
                if (objPick.GetMultiple(1, 0) != GetResult.Object) return false;

                bounds = BoundingBox.Empty;

                for (int i = 0; i < objPick.ObjectCount; i++)
                {
                    ObjRef objRef = objPick.Object(i);
                    if (objRef == null) continue;

                    RhinoObject ro = objRef.Object();
                    if (ro == null) continue;

                    // Boxes that are not valid are skipped, so one unusable object does not abort
                    // the whole selection.
                    BoundingBox bb = ro.Geometry.GetBoundingBox(true);
                    if (!bb.IsValid) continue;

                    // The first valid box replaces the empty starting box, and later boxes are
                    // unioned into it.
                    if (!bounds.IsValid)
                        bounds = bb;
                    else
                        bounds.Union(bb);
                }

                if (!bounds.IsValid) return false;

                double dx = bounds.Max.X - bounds.Min.X;
                double dy = bounds.Max.Y - bounds.Min.Y;
                double dz = bounds.Max.Z - bounds.Min.Z;

                double tol = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

                int flatCount = 0;
                if (dx <= tol) flatCount++;
                if (dy <= tol) flatCount++;
                if (dz <= tol) flatCount++;

                // When two or more extents are within model tolerance, the box collapses to a line
                // or point and no rectangle can be formed, so the command is cancelled.
                if (flatCount >= 2)
                {
                    RhinoApp.WriteLine("선택 객체의 바운딩 치수가 2축 이상 tol 이하입니다.");
                    RhinoApp.WriteLine("구름 생성 대상 객체가 평면 형태(또는 부피가 없는 형태)인지 확인 후 다시 선택하세요.");
                    RhinoApp.WriteLine("생성을 취소했습니다.");
                    return false;
                }

                // Uses the same tie order as the corner pick: Z first, then Y, then X.
                if (dz <= dx && dz <= dy) axis = FENSABEX_REVCLOUD_FlatAxis.Z;
                else if (dy <= dx && dy <= dz) axis = FENSABEX_REVCLOUD_FlatAxis.Y;
                else axis = FENSABEX_REVCLOUD_FlatAxis.X;

                RhinoApp.WriteLine("박스 생성 축(AUTO): " + axis.ToString() + ", 폭 " + dx.ToString("0.###") + ", 높이 " + dy.ToString("0.###") + ", 깊이 " + dz.ToString("0.###") + " (불러온 도면 단위 기준)");

                return true;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("선택 범위 계산 중 오류: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Finds a layer by full path and, if it exists, sets its colour to the mode colour.
        /// Otherwise it adds a visible layer with that name and colour. Returns the layer index,
        /// and a negative value is treated as failure by the caller.
        /// </summary>
        private static int EnsureLayer(RhinoDoc doc, string fullName, Color color)
        {
            int index = doc.Layers.FindByFullPath(fullName, -1);

            if (index >= 0)
            {
                var layer = doc.Layers[index];

                if (layer != null)
                {
                    if (layer.Color.ToArgb() != color.ToArgb())
                    {
                        layer.Color = color;
                    }
                }

                return index;
            }

            var lay = new Layer();
            lay.Name = fullName;
            lay.Color = color;
            lay.IsVisible = true;
            return doc.Layers.Add(lay);
        }
        /// <summary>
        /// Maps the box to four rectangle corners on the mid-plane across the flat axis, in the
        /// order min-min, max-min, max-max, min-max of the in-plane (u, v) axes. It also returns
        /// unit u and v vectors and the rectangle's width along u and height along v.
        /// </summary>
        private static void GetRectCorners(BoundingBox b, FENSABEX_REVCLOUD_FlatAxis axis, out Point3d c0, out Point3d c1, out Point3d c2, out Point3d c3, out Vector3d uAxis, out Vector3d vAxis, out double width, out double height)
        {
            switch (axis)
            {
                case FENSABEX_REVCLOUD_FlatAxis.Z:
                    {
                        double z = (b.Min.Z + b.Max.Z) * 0.5;
                        // 반시계 방향: (xMin,yMin) -> (xMax,yMin) -> (xMax,yMax) -> (xMin,yMax)
                        c0 = new Point3d(b.Min.X, b.Min.Y, z);
                        c1 = new Point3d(b.Max.X, b.Min.Y, z);
                        c2 = new Point3d(b.Max.X, b.Max.Y, z);
                        c3 = new Point3d(b.Min.X, b.Max.Y, z);
                        uAxis = Vector3d.XAxis; vAxis = Vector3d.YAxis;
                        width = b.Max.X - b.Min.X;
                        height = b.Max.Y - b.Min.Y;
                        break;
                    }
                case FENSABEX_REVCLOUD_FlatAxis.Y:
                    {
                        double y = (b.Min.Y + b.Max.Y) * 0.5;
                        c0 = new Point3d(b.Min.X, y, b.Min.Z);
                        c1 = new Point3d(b.Max.X, y, b.Min.Z);
                        c2 = new Point3d(b.Max.X, y, b.Max.Z);
                        c3 = new Point3d(b.Min.X, y, b.Max.Z);
                        uAxis = Vector3d.XAxis; vAxis = Vector3d.ZAxis;
                        width = b.Max.X - b.Min.X;
                        height = b.Max.Z - b.Min.Z;
                        break;
                    }
                default: // X
                    {
                        double x = (b.Min.X + b.Max.X) * 0.5;
                        c0 = new Point3d(x, b.Min.Y, b.Min.Z);
                        c1 = new Point3d(x, b.Max.Y, b.Min.Z);
                        c2 = new Point3d(x, b.Max.Y, b.Max.Z);
                        c3 = new Point3d(x, b.Min.Y, b.Max.Z);
                        uAxis = Vector3d.YAxis; vAxis = Vector3d.ZAxis;
                        width = b.Max.Y - b.Min.Y;
                        height = b.Max.Z - b.Min.Z;
                        break;
                    }
            }
        }
        /// <summary>
        /// Splits segment a to b into n equal chords and adds a three-point arc for each. Each arc
        /// passes through the chord midpoint moved by bulge along bulgeDir, so bulge is the arc's
        /// height above its chord.
        /// </summary>
        private static void AddArcSegments(List<Arc> arcs, Point3d a, Point3d b, int n, double bulge, Vector3d bulgeDir)
        {
            // A non-positive count is raised to 1, and a zero-length side adds nothing.
            if (n < 1) n = 1;
            Vector3d dir = (b - a);
            double L = dir.Length;
            if (L <= 0) return;
            dir.Unitize();

            // 한 변당 구름 개수 = n
            double seg = L / n;

            for (int i = 0; i < n; i++)
            {
                // Each chord end is computed from a, not accumulated, so rounding does not build
                // up along the side.
                Point3d s = a + dir * (seg * i);
                Point3d e = a + dir * (seg * (i + 1));
                Point3d m = new Point3d((s.X + e.X) * 0.5, (s.Y + e.Y) * 0.5, (s.Z + e.Z) * 0.5);
                Point3d mb = m + bulgeDir * bulge;

                Arc arc = new Arc(s, mb, e);
                // Degenerate arcs are dropped, which can leave a small gap that MakeClosed may
                // bridge.
                if (arc.IsValid) arcs.Add(arc);
            }
        }
        /// <summary>
        /// For each of n equal chords along a to b, builds two arcs with the same endpoints but
        /// different heights. The closed crescent between them becomes planar breps added to res. A
        /// chord is skipped if either arc is invalid, if the loop does not close or if no brep is
        /// produced.
        /// </summary>
        private static void AddArcBandSegments(
            List<Brep> res,
            Point3d a,
            Point3d b,
            int n,
            double bulgeA,
            double bulgeB,
            Vector3d bulgeDir,
            double tol)
        {
            if (n < 1) n = 1;

            Vector3d dir = (b - a);
            double L = dir.Length;
            if (L <= 0) return;

            dir.Unitize();

            // 한 변당 구름 개수 = n
            double seg = L / n;

            for (int i = 0; i < n; i++)
            {
                Point3d s = a + dir * (seg * i);
                Point3d e = a + dir * (seg * (i + 1));

                Point3d m = new Point3d((s.X + e.X) * 0.5, (s.Y + e.Y) * 0.5, (s.Z + e.Z) * 0.5);

                Point3d mbA = m + bulgeDir * bulgeA;
                Point3d mbB = m + bulgeDir * bulgeB;

                Arc arcA = new Arc(s, mbA, e);
                Arc arcB = new Arc(s, mbB, e);

                if (!arcA.IsValid || !arcB.IsValid) continue;

                // s -> arcA(바깥) -> e -> arcB(안쪽) -> s : 두 호 사이를 면으로 채움
                var pc = new PolyCurve();
                pc.Append(new ArcCurve(arcA));

                // Reversing the inner arc makes the loop run s to e along the outer arc and back e
                // to s along the inner one.
                var rev = new ArcCurve(arcB);
                rev.Reverse();
                pc.Append(rev);

                // The two arcs already share their endpoints, so closing only needs to absorb
                // rounding within tolerance.
                pc.MakeClosed(tol);

                if (!pc.IsClosed) continue;

                Brep[] faces = Brep.CreatePlanarBreps(pc, tol);
                if (faces == null) continue;

                foreach (var f in faces) res.Add(f);
            }
        }
        /// <summary>
        /// Builds one closed curve of outward arcs around the rectangle. Returns null for an
        /// invalid box, a zero-size rectangle or no valid arcs.
        /// </summary>
        private static Curve BuildCurveOnly(BoundingBox b, FENSABEX_REVCLOUD_FlatAxis axis, int bulgePct, RhinoDoc doc)
        {
            if (!b.IsValid) return null;

            Point3d p0, p1, p2, p3;
            Vector3d j, k;
            double width, height;

            GetRectCorners(b, axis, out p0, out p1, out p2, out p3, out j, out k, out width, out height);
            if (width <= 0.0 || height <= 0.0) return null;

            // Arc height is the bulge percentage of the mean side length. Example: width 100,
            // height 60 and 10 percent give (80) × 0.1 = 8.
            double bulge = ((width + height) * 0.5) * (bulgePct / 100.0);

            var units = doc != null ? doc.ModelUnitSystem : UnitSystem.Millimeters;
            // Arc height is clamped to at least 1 mm expressed in model units, for example 0.001
            // in a metre model. Millimetres are used when there is no document.
            double minBulge = 1.0 * RhinoMath.UnitScale(UnitSystem.Millimeters, units);
            if (bulge < minBulge) bulge = minBulge;

            // The arc count per side is the side length over twice the height, rounded, with at
            // least 3. With the numbers above, nW = round(6.25) = 6 and nH = round(3.75) = 4.
            int nW = Math.Max(3, (int)Math.Round(width / (bulge * 2.0)));
            int nH = Math.Max(3, (int)Math.Round(height / (bulge * 2.0)));

            var arcs = new List<Arc>();

            // Bulge directions point away from the rectangle on each side: -v on the first u side,
            // +u on the far v side, +v on the far u side and -u on the near v side.
            AddArcSegments(arcs, p0, p1, nW, bulge, -k);
            AddArcSegments(arcs, p1, p2, nH, bulge, j);
            AddArcSegments(arcs, p2, p3, nW, bulge, k);
            AddArcSegments(arcs, p3, p0, nH, bulge, -j);

            var pc = new PolyCurve();
            foreach (var a in arcs)
            {
                if (a.IsValid) pc.Append(new ArcCurve(a));
            }

            if (pc.SegmentCount == 0) return null;

            double tol = doc != null ? doc.ModelAbsoluteTolerance : 0.001;
            // Joins the end of the last arc to the start of the first within model tolerance, or
            // 0.001 when there is no document.
            pc.MakeClosed(tol);

            return pc;
        }
        /// <summary>
        /// Builds one crescent brep per chord on all four sides. Arc heights and counts are derived
        /// exactly as in BuildCurveOnly. An empty list means the box or rectangle was unusable.
        /// </summary>
        private static List<Brep> BuildRevCloudBreps(BoundingBox b, FENSABEX_REVCLOUD_FlatAxis axis, int bulgePct, RhinoDoc doc)
        {
            var res = new List<Brep>();
            if (!b.IsValid) return res;

            Point3d p0, p1, p2, p3;
            Vector3d j, k;
            double width, height;

            GetRectCorners(b, axis, out p0, out p1, out p2, out p3, out j, out k, out width, out height);
            if (width <= 0.0 || height <= 0.0) return res;

            double bulge = ((width + height) * 0.5) * (bulgePct / 100.0);

            var units = doc != null ? doc.ModelUnitSystem : UnitSystem.Millimeters;
            double minBulge = 1.0 * RhinoMath.UnitScale(UnitSystem.Millimeters, units);
            if (bulge < minBulge) bulge = minBulge;

            // The inner arc has 55 percent of the outer height; with height 8 it is 4.4, so each
            // crescent is 3.6 thick at its middle.
            double inner = bulge * 0.55;

            int nW = Math.Max(3, (int)Math.Round(width / (bulge * 2.0)));
            int nH = Math.Max(3, (int)Math.Round(height / (bulge * 2.0)));

            double tol = doc != null ? doc.ModelAbsoluteTolerance : 0.001;

            // Sides are processed in corner order with outward directions, so the crescents form a
            // closed ring around the rectangle.
            AddArcBandSegments(res, p0, p1, nW, bulge, inner, -k, tol);
            AddArcBandSegments(res, p1, p2, nH, bulge, inner, j, tol);
            AddArcBandSegments(res, p2, p3, nW, bulge, inner, k, tol);
            AddArcBandSegments(res, p3, p0, nH, bulge, inner, -j, tol);

            return res;
        }
    }
}
