/*
 * Lets the user pick several axis-aligned linear dimensions and move one extension line end of
 * each to a new position in a single step. The command checks that every accepted dimension has
 * its extension ends offset along the same plane axis. It stores each dimension with its object
 * and that axis flag, then hands the list to a point getter. While the mouse moves, the getter
 * draws a dotted preview in which the end nearer the cursor follows it and the text sits at the
 * new midpoint, with the label recomputed on a copy. On pick, the same rule is applied to the real
 * dimensions and committed under one undo record, with a perspective view's construction plane
 * swapped for the pick and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// 多標註情境的連續移動預覽用 GetPoint。
    /// 滑鼠移動時，每張標註較靠近滑鼠的那條擴充線會跟著滑鼠移動，
    /// TextPosition 也會移到對應的線段中點，整組標註一起在螢幕上變化，
    /// 不必點擊滑鼠決定位置後才能看結果。
    /// </summary>
    public class FENSABEX_DPT3_GetPoint : GetPoint
    {
        /// <summary>
        /// Each entry pairs a dimension with its document object and its axis flag; entries with a
        /// null dimension are skipped when drawing.
        /// </summary>
        private readonly List<FENSABEX_DPT3_DimInfo> _infos;

        public FENSABEX_DPT3_GetPoint(List<FENSABEX_DPT3_DimInfo> infos)
        {
            _infos = infos;
        }

        /// <summary>
        /// The whole loop is wrapped in a catch, so a failure ends the drawing for the rest of that
        /// frame but never interrupts the pick; base.OnDynamicDraw runs afterwards either way.
        /// </summary>
        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            try
            {
                Point3d pt = e.CurrentPoint;
                Color previewColor = FENSABEX_DPT3_Tokens.FENSABEX_DPT3_VAR_PreviewColor;

                foreach (FENSABEX_DPT3_DimInfo info in _infos)
                {
                    LinearDimension ld = info.FENSABEX_DPT3_VAR_Ld;
                    if (ld == null) continue;

                    // 把目前滑鼠位置投影到 plane 上取得 2D 的 (u, v)，
                    // 再用 Plane.PointAt 換回世界座標（避免全域 XY 在 perspective 視圖的誤差）
                    double u, v;
                    // A failed projection skips only this dimension for this frame.
                    if (!ld.Plane.ClosestParameter(pt, out u, out v)) continue;

                    Point2d original1 = ld.ExtensionLine1End;
                    Point2d original2 = ld.ExtensionLine2End;
                    Point2d dimLine   = ld.DimensionLinePoint;
                    Point2d mousePt   = new Point2d(u, v);

                    // 用「哪條 ext 原本較靠近滑鼠當下位置」決定要移動哪一條
                    double d1 = (original1 - mousePt).Length;
                    // Distances are measured in plane coordinates between each original extension
                    // end and the cursor; on a tie, end 1 is the one that moves.
                    double d2 = (original2 - mousePt).Length;

                    Point2d preview1 = original1;
                    Point2d preview2 = original2;
                    // Example with the ext along X: ends (0,0) and (10,0) with the cursor at
                    // (12,3) give d1 ≈ 12.37 and d2 ≈ 3.61, so end 2 becomes (12,0) and end 1
                    // stays.
                    if (info.FENSABEX_DPT3_VAR_ExtIsAlongX)
                    {
                        // ext 沿 X 平行，水平移動量來自滑鼠 X
                        if (d1 <= d2) preview1 = new Point2d(u, original1.Y);
                        else preview2 = new Point2d(u, original2.Y);
                    }
                    else
                    {
                        // ext 沿 Y 平行，垂直移動量來自滑鼠 Y
                        if (d1 <= d2) preview1 = new Point2d(original1.X, v);
                        else preview2 = new Point2d(original2.X, v);
                    }

                    // TextPosition 跟著移到兩條新 ext 的中點，保留原本那一軸的座標
                    Point2d previewText;
                    // Continuing the example, midX = (0 + 12) / 2 = 6, so the text goes to (6,
                    // dimLine.Y). The kept coordinate comes from DimensionLinePoint, not from
                    // TextPosition.
                    if (info.FENSABEX_DPT3_VAR_ExtIsAlongX)
                    {
                        // ext 沿 X → 中點 X 隨 ext 改變，Y 保留原 textpos.Y
                        double midX = (preview1.X + preview2.X) * 0.5;
                        previewText = new Point2d(midX, dimLine.Y);
                    }
                    else
                    {
                        double midY = (preview1.Y + preview2.Y) * 0.5;
                        previewText = new Point2d(dimLine.X, midY);
                    }

                    // 將 2D preview 座標轉回世界座標
                    Plane pl = ld.Plane;
                    Point3d w1     = pl.PointAt(preview1.X, preview1.Y);
                    Point3d w2     = pl.PointAt(preview2.X, preview2.Y);
                    Point3d wText  = pl.PointAt(previewText.X,  previewText.Y);

                    // preview 兩條 vertical/horizontal ext 的 dim line 端點
                    Point3d wDimA, wDimB;
                    // Each dimension line end takes its extension end's coordinate along the
                    // extension axis and previewText's coordinate on the other axis, so the line
                    // runs through the text point.
                    if (info.FENSABEX_DPT3_VAR_ExtIsAlongX)
                    {
                        // ext 沿 X → dim 點：兩個都用 dimLine.Y 作為 Y
                        wDimA = pl.PointAt(preview1.X, previewText.Y);
                        wDimB = pl.PointAt(preview2.X, previewText.Y);
                    }
                    else
                    {
                        wDimA = pl.PointAt(previewText.X, preview1.Y);
                        wDimB = pl.PointAt(previewText.X, preview2.Y);
                    }

                    // 擴充線：新 ext 端點 → dim line 端點
                    e.Display.DrawDottedLine(w1, wDimA, previewColor);
                    // Draws the dotted extension lines, then the dimension line, then points
                    // marking both new extension ends.
                    e.Display.DrawDottedLine(w2, wDimB, previewColor);
                    // 新的 dim line 連兩端
                    e.Display.DrawDottedLine(wDimA, wDimB, previewColor);

                    // 標出兩條新 ext 的端點
                    e.Display.DrawPoint(w1, previewColor);
                    e.Display.DrawPoint(w2, previewColor);

                    // 複製標註並套用新位置，取得更新後實際會顯示的標註文字
                    string displayText = null;
                    try
                    {
                        // The label is measured on a Duplicate, so the real dimension is not
                        // altered during the preview; SetLocations takes plane coordinates for
                        // both ends and the text point.
                        LinearDimension projected = ld.Duplicate() as LinearDimension;
                        if (projected != null)
                        {
                            projected.SetLocations(preview1, preview2, previewText);
                            // UseDefaultTextPoint is set as it is on the committed dimension.
                            // UpdateDimensionText then recomputes the measured value in the active
                            // document's model units, and is skipped when there is no active
                            // document.
                            projected.UseDefaultTextPoint = true;
                            RhinoDoc rhDoc = RhinoDoc.ActiveDoc;
                            if (rhDoc != null)
                            {
                                projected.UpdateDimensionText(projected.DimensionStyle, rhDoc.ModelUnitSystem);
                            }
                            displayText = projected.PlainText;
                        }
                    }
                    catch
                    {
                        // 失敗時退回原標註的字串（語意較差但至少有顯示）
                        displayText = ld.PlainText;
                    }

                    // An empty recomputed label also falls back to the original text, so only a
                    // point is drawn when both are empty.
                    if (string.IsNullOrEmpty(displayText))
                    {
                        displayText = ld.PlainText;
                    }

                    if (!string.IsNullOrEmpty(displayText))
                    {
                        // This is a struct copy, so setting Origin does not move ld.Plane; the
                        // height is the style text height times DimensionScale.
                        Plane textPlane = ld.Plane;
                        textPlane.Origin = wText;
                        double textHeight = ld.TextHeight * ld.DimensionScale;

                        // 必須先查 Font，因為 Draw3dText 的 fontName 不可為空字串
                        // DimensionStyle 內的字型只能透過 Font.LogfontName 取得（沒有單獨的 DimensionStyle.FontName 屬性）
                        string fontName = null;
                        try
                        {
                            // A failed or empty font lookup falls back to the fixed default font
                            // name rather than skipping the text.
                            fontName = ld.Font != null ? ld.Font.LogfontName : null;
                        }
                        catch
                        {
                            fontName = null;
                        }
                        if (string.IsNullOrEmpty(fontName))
                        {
                            fontName = "Arial";
                        }

                        try
                        {
                            // Draw3dText 的最後兩個參數都是必傳：height 與 fontName
                            e.Display.Draw3dText(displayText, previewColor, textPlane, textHeight, fontName);
                        }
                        catch
                        {
                            // 若 Draw3dText 仍有其他原因失敗，至少顯示位置
                            e.Display.DrawPoint(wText, previewColor);
                        }
                    }
                    else
                    {
                        e.Display.DrawPoint(wText, previewColor);
                    }
                }
            }
            catch
            {
                // 預覽繪製失敗也不應該中斷點擊
            }

            base.OnDynamicDraw(e);
        }
    }

    /// <summary>
    /// 容器①②③旋轉的第 3 次呼叫。使用者框選多張標註後，整組以「連續預覽」方式
    /// 跟著滑鼠移動，按下滑鼠決定最終位置（一次 commit 全部）。
    /// </summary>
    public class FENSABEX_DPT3 : Command
    {
        /// <summary>
        /// The command is registered under this name, not under the class name.
        /// </summary>
        public override string EnglishName => "JKKENGT";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // All document work goes through RhinoDoc.ActiveDoc rather than the doc argument.
                RhinoDoc rDoc = RhinoDoc.ActiveDoc;
                if (rDoc == null)
                {
                    RhinoApp.WriteLine("J " + EnglishName + " \u547D\u500B\u65C3\u6848\u6587\u4EF6\u767C\u751F\u4E2D\u65B7\u6CD5");
                    return Result.Failure;
                }

                // 多選標註
                GetObject gsDims = new GetObject();
                gsDims.SetCommandPrompt("\u8ACB\u9078\u64B9\u8981\u79FB\u52D5\u7684\u6A19\u8A3B");
                gsDims.GeometryFilter = ObjectType.Annotation;
                gsDims.SubObjectSelect = false;
                gsDims.GroupSelect = true;
                // Reusing the previous selection is turned off; anything but GetResult.Object from
                // GetMultiple ends the command as Cancel.
                gsDims.EnableSelPrevious(false);
                if (gsDims.GetMultiple(1, 0) != GetResult.Object) return Result.Cancel;

                List<FENSABEX_DPT3_DimInfo> infos = new List<FENSABEX_DPT3_DimInfo>();
                bool? extIsXAxis = null;
                // The tolerance comes from the shared tokens class and is compared against
                // unit-vector components below, so it has no units.
                double tol = FENSABEX_DPT3_Tokens.FENSABEX_DPT3_VAR_AxisTolerance;

                for (int i = 0; i < gsDims.ObjectCount; i++)
                {
                    // The null-conditional reads let a missing object reference or geometry skip
                    // that entry instead of throwing.
                    RhinoObject rhObj = gsDims.Object(i)?.Object();
                    LinearDimension ld = rhObj?.Geometry as LinearDimension;
                    if (ld == null || rhObj == null) continue;
                    if (ld.AnnotationType != AnnotationType.Aligned && ld.AnnotationType != AnnotationType.Rotated)
                    {
                        continue;
                    }

                    Point2d ext1 = ld.ExtensionLine1End;
                    Point2d ext2 = ld.ExtensionLine2End;
                    Vector2d delta = new Vector2d(ext2.X - ext1.X, ext2.Y - ext1.Y);
                    // Dimensions whose extension ends coincide within 1e-9 are reported and
                    // skipped, but they do not stop the command.
                    if (delta.Length < 1.0E-09)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u8A4A\u5230\u67D0\u5DF2\u95DC\u79FB\u4E21\u9577\u5EA6");
                        continue;
                    }

                    // Example: delta (10, 0.0001) unitizes to about (1, 0.00001), which passes
                    // parallelX unless tol is below 0.00001; delta (3,4) becomes (0.6, 0.8) and
                    // fails both tests.
                    delta.Unitize();
                    // 任一標註若不沿 X 或不沿 Y（斜向）即放棄整組 — 容器旋轉規則對 X 與 Y 必須一致
                    bool parallelX = (Math.Abs(Math.Abs(delta.X) - 1.0) < tol) && (Math.Abs(delta.Y) < tol);
                    bool parallelY = (Math.Abs(Math.Abs(delta.Y) - 1.0) < tol) && (Math.Abs(delta.X) < tol);
                    if (!parallelX && !parallelY)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u5220\u5BE6\u4E2D\uFF1A\u6240\u6709\u5DF2\u9078\u53D6\u7684\u680D\u6854\u95DC\u79FB\u8207\u5176\u4ED6\u4E0D\u4E00\u81F4");
                        RhinoApp.WriteLine("\u2043\u9700\u8ACB\u5148\u628A\u4E0D\u5BED\u5411\u7684\u680D\u91CD\u8207\u5143\u5E73\u6848\u95DC\u79FB\u5206\u958B");
                        return Result.Failure;
                    }

                    // The first accepted dimension fixes extIsXAxis; every later one must agree,
                    // or the command fails before anything is changed.
                    if (!extIsXAxis.HasValue)
                    {
                        extIsXAxis = parallelX;
                    }
                    else if (extIsXAxis.Value != parallelX)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u5728\u9078\u53D6\u7684\u680D\u6854\u95DC\u79FB\u4E2D\u5024\u6E1A\u7D89\u5411\u958B");
                        RhinoApp.WriteLine("\u8ACB\u64B9\u8981\u79FB\u7E0E\u5F8C\u7684\u671F\u4F98\u7C7A");
                        return Result.Failure;
                    }

                    // Storing the RhinoObject alongside the geometry lets the commit loop call
                    // CommitChanges on the matching object.
                    infos.Add(new FENSABEX_DPT3_DimInfo
                    {
                        FENSABEX_DPT3_VAR_RhObj    = rhObj,
                        FENSABEX_DPT3_VAR_Ld       = ld,
                        FENSABEX_DPT3_VAR_ExtIsAlongX = parallelX
                    });
                }

                // Reached when every selected item was skipped as a non-linear, other-type or
                // zero-length annotation.
                if (infos.Count == 0)
                {
                    RhinoApp.WriteLine("J " + EnglishName + " \u6C92\u6709\u6709\u6548\u7684_\u8A3B\u5F62\u6216");
                    RhinoApp.WriteLine("\u8ACB\u9700\u8ACB\u4E34\u7891\u548C\u4E00");
                    return Result.Failure;
                }

                // GetPoint perspective 必須暫時把該視圖的 CPlane 換成標註所在 plane，
                // 否則點擊點會被投到 perspective 視圖當下的 CPlane 上，與標註的 plane 不同（非零 Z）
                RhinoViewport pview = rDoc.Views.ActiveView?.ActiveViewport;
                // A null view or viewport leaves usePerspective false, so no plane is swapped.
                bool usePerspective = pview != null && pview.IsPerspectiveProjection;
                Plane origCPlane = Plane.Unset;
                if (usePerspective)
                {
                    // The current plane is saved before switching to the first dimension's plane,
                    // which all dimensions share during the pick.
                    origCPlane = pview.GetConstructionPlane().Plane;
                    pview.SetConstructionPlane(infos[0].FENSABEX_DPT3_VAR_Ld.Plane);
                    rDoc.Views.Redraw();
                }

                try
                {
                    FENSABEX_DPT3_GetPoint gp = new FENSABEX_DPT3_GetPoint(infos);
                    gp.SetCommandPrompt("\u8ACB\u9EDE\u680D\u6854\u958B\u4F4D\u7F6E");
                    // With AcceptNothing(false), pressing Enter yields no Nothing result, so only
                    // a picked point lets the command continue.
                    gp.AcceptNothing(false);

                    // Returning Cancel here still runs the finally block below, which restores the
                    // construction plane.
                    if (gp.Get() != GetResult.Point) return Result.Cancel;

                    Point3d pickedPoint = gp.Point();

                    // 一次呼叫 = 一步 undo
                    uint undoSerial = rDoc.BeginUndoRecord(EnglishName);
                    int okCount = 0;
                    int failCount = 0;
                    try
                    {
                        foreach (FENSABEX_DPT3_DimInfo info in infos)
                        {
                            RhinoObject rhObj = info.FENSABEX_DPT3_VAR_RhObj;
                            LinearDimension ld = info.FENSABEX_DPT3_VAR_Ld;

                            // Each dimension has its own try, so one failure is logged and counted
                            // while the others are still moved.
                            try
                            {
                                double u, v;
                                if (!ld.Plane.ClosestParameter(pickedPoint, out u, out v))
                                {
                                    failCount++;
                                    continue;
                                }

                                Point2d oldE1 = ld.ExtensionLine1End;
                                Point2d oldE2 = ld.ExtensionLine2End;
                                Point2d oldDim = ld.DimensionLinePoint;
                                Point2d target = new Point2d(u, v);
                                // This is the same nearer-end rule as the preview, applied to the
                                // picked point, so the result matches the last preview drawn at
                                // that point.
                                double d1 = (oldE1 - target).Length;
                                double d2 = (oldE2 - target).Length;

                                Point2d newE1 = oldE1;
                                Point2d newE2 = oldE2;
                                if (info.FENSABEX_DPT3_VAR_ExtIsAlongX)
                                {
                                    // ext 沿 X → 水平移動
                                    if (d1 <= d2)
                                    {
                                        newE1 = new Point2d(u, oldE1.Y);
                                    }
                                    else
                                    {
                                        newE2 = new Point2d(u, oldE2.Y);
                                    }
                                }
                                else
                                {
                                    // ext 沿 Y → 垂直移動
                                    if (d1 <= d2)
                                    {
                                        newE1 = new Point2d(oldE1.X, v);
                                    }
                                    else
                                    {
                                        newE2 = new Point2d(oldE2.X, v);
                                    }
                                }

                                // TextPosition 跟著移到兩條新 ext 的中點
                                Point2d newTextPoint;
                                // The text midpoint is built as in the preview, keeping
                                // DimensionLinePoint's coordinate on the other axis.
                                if (info.FENSABEX_DPT3_VAR_ExtIsAlongX)
                                {
                                    // ext 沿 X → 中點 X 隨 ext 改變，Y 保留原 textpos.Y
                                    double midX = (newE1.X + newE2.X) * 0.5;
                                    newTextPoint = new Point2d(midX, oldDim.Y);
                                }
                                else
                                {
                                    double midY = (newE1.Y + newE2.Y) * 0.5;
                                    newTextPoint = new Point2d(oldDim.X, midY);
                                }

                                // SetLocations rewrites both extension ends and the text point in
                                // plane coordinates on the dimension geometry held in the info
                                // entry.
                                ld.SetLocations(newE1, newE2, newTextPoint);
                                ld.UseDefaultTextPoint = true;

                                // CommitChanges writes the edited geometry back to the document
                                // object; a false return counts as a failure.
                                if (rhObj.CommitChanges())
                                {
                                    okCount++;
                                }
                                else
                                {
                                    failCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                failCount++;
                                RhinoApp.WriteLine("J " + EnglishName + " \u55AE\u6D3B\u5F15\u958B\u5728" + ex.Message);
                            }
                        }
                    }
                    finally
                    {
                        rDoc.EndUndoRecord(undoSerial);
                    }

                    rDoc.Views.Redraw();

                    // Success needs at least one committed dimension; failures alongside successes
                    // still return Success.
                    if (okCount == 0)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u6C92\u6709\u6709\u5768");
                        return Result.Failure;
                    }

                    return Result.Success;
                }
                finally
                {
                    // 還原 viewport CPlane，避免影響使用者當下的工作平面
                    if (usePerspective && pview != null && origCPlane.IsValid)
                    {
                        pview.SetConstructionPlane(origCPlane);
                        rDoc.Views.Redraw();
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch turns any unexpected exception into a command-line message and a
                // Failure result.
                RhinoApp.WriteLine("J " + EnglishName + " \u4E57 \uFF1C " + ex.Message);
                RhinoApp.WriteLine("\u56DE");
                return Result.Failure;
            }
        }
    }
}
