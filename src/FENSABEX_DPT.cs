/*
 * Moves the dimension line and text of several selected aligned or rotated linear dimensions to
 * one picked position, along a single plane axis. The command collects the dimensions and asks the
 * validator for each one's move axis. It then checks that every dimension shares the first one's
 * axis and world direction. A custom point getter draws dotted previews of the shifted lines and
 * text without editing anything. Only after a pick are TextPosition and DimensionLinePoint
 * rewritten and committed under one undo record, with a perspective view's construction plane
 * swapped to the first dimension's plane for the pick and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino;

namespace VELBEREX
{
    /// <summary>
    /// 讓多條標註的擴充線平行畫出預覽的 GetPoint 子類別。
    /// ＊絕對不改動任何 LinearDimension。
    /// ＊依傳入的軸向決定要往 X 或 Y 方向移動。
    /// </summary>
    public class FENSABEX_DPT_GetPoint : GetPoint
    {
        /// <summary>
        /// The same list object the command later edits; this class only reads from it, so the
        /// preview always reflects the dimensions as they were before the pick.
        /// </summary>
        readonly List<LinearDimension> _dims;
        /// <summary>
        /// Fixed for the lifetime of the getter; it decides which of the cursor's two plane
        /// coordinates replaces the dimension's own coordinate.
        /// </summary>
        readonly bool _moveAxisIsY;                      // true → 沿 Y；false → 沿 X

        // 預覽用虛線顏色（青色）
        private readonly System.Drawing.Color _previewColor = System.Drawing.Color.FromArgb(0, 255, 255);

        /// <summary>
        /// Stores the list reference as given; an empty list simply draws nothing.
        /// </summary>
        public FENSABEX_DPT_GetPoint(List<LinearDimension> dims, bool moveAxisIsY)
        {
            _dims       = dims;
            _moveAxisIsY = moveAxisIsY;
        }

        /// <summary>
        /// Runs on every mouse move during Get(). Each dimension projects the cursor into its own
        /// plane, so dimensions on different planes each get their own local coordinates.
        /// </summary>
        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            base.OnDynamicDraw(e);
            Point3d cursorWorld = e.CurrentPoint;

            foreach (var ld in _dims)
            {
                // ① 本地座標的滑鼠位置
                double u2, v2;
                // u2 is the cursor's coordinate along the plane's X axis and v2 along its Y axis;
                // only one of them is used, chosen by _moveAxisIsY.
                ld.Plane.ClosestParameter(cursorWorld, out u2, out v2);

                // ② 依移動軸把 dimension line / text 改成滑鼠所在的那一軸
                Point2d dimLine1, textLoc1;
                // Example with _moveAxisIsY true: text at (5, 3) and cursor v2 = 8 give a text
                // preview at (5, 8); the other coordinate never changes.
                if (_moveAxisIsY)
                {
                    textLoc1 = new Point2d(ld.TextPosition.X, v2);
                    dimLine1  = new Point2d(ld.DimensionLinePoint.X, v2);
                }
                else
                {
                    textLoc1 = new Point2d(u2, ld.TextPosition.Y);
                    dimLine1  = new Point2d(u2, ld.DimensionLinePoint.Y);
                }

                // ③ 將 Plane 座標（2D）轉成實際的 3D 畫出用座標
                Point3d textWorld  = (ld.Plane).PointAt(textLoc1.X,  textLoc1.Y);

                // Extension line ends stay where they are; they are the fixed anchors the dotted
                // extension lines start from.
                Point3d ext1World = (ld.Plane).PointAt(ld.ExtensionLine1End.X, ld.ExtensionLine1End.Y);
                Point3d ext2World = (ld.Plane).PointAt(ld.ExtensionLine2End.X, ld.ExtensionLine2End.Y);

                // ④ 造兩個新的 dim‑line 端點
                Point2d dimPt1, dimPt2;
                // Each dimension line end keeps its extension end's coordinate on the other axis
                // and takes the cursor's coordinate on the move axis. Example: ext ends (0,5) and
                // (10,5) with cursor v2 = 12 give dim ends (0,12) and (10,12).
                if (_moveAxisIsY)
                {
                    dimPt1 = new Point2d(ld.ExtensionLine1End.X, dimLine1.Y);
                    dimPt2 = new Point2d(ld.ExtensionLine2End.X, dimLine1.Y);
                }
                else
                {
                    dimPt1 = new Point2d(dimLine1.X, ld.ExtensionLine1End.Y);
                    dimPt2 = new Point2d(dimLine1.X, ld.ExtensionLine2End.Y);
                }

                Point3d dimW1 = (ld.Plane).PointAt(dimPt1.X, dimPt1.Y);
                Point3d dimW2 = (ld.Plane).PointAt(dimPt2.X, dimPt2.Y);

                // ⑤ 把預覽用的虛線畫出來
                e.Display.DrawDottedLine(ext1World, dimW1, _previewColor);
                // Two dotted extension lines run from each fixed end to its shifted dimension line
                // end, followed by the dimension line itself.
                e.Display.DrawDottedLine(ext2World, dimW2, _previewColor);
                e.Display.DrawDottedLine(dimW1,     dimW2, _previewColor);

                // ⑥ 顯示文字預覽 ▸ 使用本地座標的文字位置
                string displayText = ld.PlainText;   // 標註原本的文字內容
                // An empty PlainText draws only a point at the text position instead of text.
                if (!string.IsNullOrEmpty(displayText))
                {
                    // Plane is a struct, so moving Origin on this local copy leaves ld.Plane
                    // unchanged.
                    Plane textPlane = ld.Plane;
                    textPlane.Origin = textWorld;
                    // Model-space height is the style text height multiplied by DimensionScale.
                    double textHeight = ld.TextHeight * ld.DimensionScale;
                    // 必須先查 Font，因為 Draw3dText 的 fontName 不可為空字串
                    // DimensionStyle 內的字型只能透過 Font.LogfontName 取得（沒有單獨的 DimensionStyle.FontName 屬性）
                    string fontName = null;
                    // Reading Font is guarded on its own, so a failure there falls back to the
                    // default name instead of skipping the text.
                    try
                    {
                        fontName = ld.Font != null ? ld.Font.LogfontName : null;
                    }
                    catch
                    {
                        fontName = null;
                    }
                    // A missing font and an empty LogfontName both fall back to the fixed default
                    // font name.
                    if (string.IsNullOrEmpty(fontName))
                    {
                        fontName = "Arial";
                    }
                    try
                    {
                        // Draw3dText 的最後兩個參數都是必傳：height 與 fontName
                        e.Display.Draw3dText(displayText, _previewColor, textPlane,
                                             textHeight, fontName);
                    }
                    catch
                    {
                        // 若 Draw3dText 仍有其他原因失敗，至少顯示位置
                        e.Display.DrawPoint(textWorld, _previewColor);
                    }
                }
                else
                {
                    e.Display.DrawPoint(textWorld, _previewColor);
                }
            }
        }
    }

    /// <summary>
    /// 共用的驗證工具
    /// </summary>
    public static class FENSABEX_DPT_Validator
    {
        /// <summary>
        /// Classifies a dimension by the offset between its two extension line ends in plane
        /// coordinates. True means the ends differ along X, so the dimension line moves along Y;
        /// false means the reverse; null means they differ on both axes or on neither. Example with
        /// tol 0.0001: ends (0,0) and (10,0.00005) give ax = 10, ay = 0.00005, so the result is
        /// true; ends (0,0) and (3,4) give null.
        /// </summary>
        public static bool? GetMoveAxisIsY(LinearDimension ld, double tol)
        {
            double dx = ld.ExtensionLine2End.X - ld.ExtensionLine1End.X;
            double dy = ld.ExtensionLine2End.Y - ld.ExtensionLine1End.Y;

            double ax = Math.Abs(dx);
            double ay = Math.Abs(dy);

            // 斜角 ：同時大於 tol → 回傳 null
            if (ax > tol && ay > tol) return null;

            // 長度為 0 ：同時小於 tol → 回傳 null
            if (ax < tol && ay < tol) return null;

            // 到這裡表示「只有 X 或 Y 其中一個非 0」→ 合法
            return ax > ay;        // ax>ay → ext 沿 X，移動 Y；否則移動 X
        }
        /// <summary>
        /// 判斷兩個線性標註在世界座標中的「擴充線方向」是否一致。
        ///   - 先把每條 ExtensionLine 的兩端點從本地座標轉成世界座標並做歸一化
        ///   - 再用點積 |dir1·dir2| > 1‑tol 判斷「方向向量幾乎平行/同向」
        ///   - 不需要用到 ld.Plane.Normal，因此可正確處理穿網用平面
        /// </summary>
        public static bool SameWorldDirection(LinearDimension a, LinearDimension b, double tol)
        {
            Vector3d da = GetExtDirWorld(a);   // 世界方向單位向量
            Vector3d db = GetExtDirWorld(b);

            // Abs lets opposite directions count as matching. With tol 0.0001, a dot of -0.99995
            // passes, while 0.9998 (about 1.15 degrees apart) fails.
            double dot = Math.Abs(da * db);     // 0‑垂直 ~ 1‑平行
            return dot > 1.0 - tol;
        }
        /// <summary>
        /// 把一條標註的 ExtensionLine 轉成「世界座標方向向量」
        /// </summary>
        public static Vector3d GetExtDirWorld(LinearDimension ld)
        {
            // ld.Plane 提供的 PointAt 本來就有世界座標，因此直接使用它進行轉換
            Point3d e1 = ld.Plane.PointAt(ld.ExtensionLine1End.X,
                                          ld.ExtensionLine1End.Y);
            // The command only calls this on dimensions GetMoveAxisIsY accepted, so the two ends
            // are at least tol apart on one axis.
            Point3d e2 = ld.Plane.PointAt(ld.ExtensionLine2End.X,
                                          ld.ExtensionLine2End.Y);

            Vector3d v = e2 - e1;
            v.Unitize();
            return v;
        }
    }

    /// <summary>
    /// 主要的 Command 實作
    /// </summary>
    public class FENSABEX_DPT : Command
    {
        public override string EnglishName => "FENSABEX_DPT";

        /// <summary>
        /// All document work goes through RhinoDoc.ActiveDoc rather than the doc argument.
        /// </summary>
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc rDoc=RhinoDoc.ActiveDoc;
                if (rDoc == null)
                {
                    RhinoApp.WriteLine("\u60A8\u52F1\u672A\u958B\u555F");
                    return Result.Failure;
                }
                // --------------------------------------------------------------------
                // ① 選擇要進行操作的標註（可以選多條）
                // --------------------------------------------------------------------
                GetObject gsDims = new GetObject();
                gsDims.SetCommandPrompt("\u8ACB\u9078\u64B9\u8981\u5E73\u79FB\u7684\u6A19\u8A3B");
                gsDims.GeometryFilter = ObjectType.Annotation;  // 只抓標註
                gsDims.GroupSelect     = true;                  // 允許選群組
                gsDims.SubObjectSelect = false;
                // GetMultiple(1, 0) needs at least one object and sets no upper limit; any
                // non-success result, including cancel, ends the command as Cancel.
                gsDims.GetMultiple(1, 0); // 至少要有 1 條
                if (gsDims.CommandResult() != Result.Success)
                    return Result.Cancel;

                // --------------------------------------------------------------------
                // ② 取得標註、並驗證「平行性」及「同方向」
                // --------------------------------------------------------------------
                List<LinearDimension> dims = new List<LinearDimension>();
                List<RhinoObject> rhObjs    = new List<RhinoObject>();

                // dims and rhObjs are filled in step, so index i in one matches index i in the
                // other; the commit loop relies on this pairing.
                for (int i = 0; i < gsDims.ObjectCount; i++)
                {
                    RhinoObject rhObj = gsDims.Object(i).Object();
                    LinearDimension ld = rhObj.Geometry as LinearDimension;
                    if (ld == null) continue;   // 只處理 LinearDimension
                    // 只保留 Aligned 或 Rotated 標註
                    if (ld.AnnotationType == AnnotationType.Aligned ||
                        ld.AnnotationType == AnnotationType.Rotated)
                    {
                        dims.Add(ld);
                        rhObjs.Add(rhObj);
                    }
                }

                // Reached when the selection held only other annotation kinds.
                if (dims.Count == 0)
                {
                    RhinoApp.WriteLine("\u672A\u627E\u5230\u6709\u6548\u7684\u5144\u8ABF\u00E9");
                    RhinoApp.WriteLine("\u8ACB\u64B9\u8981\u79FB\u52D9");
                    return Result.Failure;
                }

                // ---------- ② 判定 Move‑Axis（X 或 Y） ----------
                bool? isYOpt = FENSABEX_DPT_Validator.GetMoveAxisIsY(dims[0], 0.0001);
                if (isYOpt == null)
                {
                    RhinoApp.WriteLine("J " + EnglishName + " \u958B\u5C04\u7684\u5144\u8ABF");
                    RhinoApp.WriteLine("\u2043\u9700\u8ACB\u5148\u628A\u4E0D\u5BED\u5411\u7684\u680D\u91CD\u8207\u5143\u5E73\u6848\u95DC\u79FB\u5206\u958B");
                    return Result.Failure;
                }
                bool moveAxisIsY = isYOpt.Value;

                // 之後所有其他標註都必須跟第一條同一軸向
                for (int i = 1; i < dims.Count; ++i)
                {
                    // Every further dimension must be axis-aligned, share the first one's move
                    // axis and point the same way in world space; the first mismatch stops the
                    // command before anything is changed.
                    bool? isY = FENSABEX_DPT_Validator.GetMoveAxisIsY(dims[i], 0.0001);
                    if (isY == null)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u958B\u5C04\u7684\u5144\u8ABF");
                        RhinoApp.WriteLine("\u2043\u9700\u8ACB\u5148\u628A\u4E0D\u5BED\u5411\u7684\u680D\u91CD\u8207\u5143\u5E73\u6848\u95DC\u79FB\u5206\u958B");
                        return Result.Failure;
                    }
                    if (isY.Value != moveAxisIsY)
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u6700 \u503C\u7684\u671F\u4F98\u7B7E");
                        RhinoApp.WriteLine("\u8ACB\u64B9\u8981\u79FB\u7E0E\u5F8C\u7684\u671F\u4F98\u7C7A");
                        return Result.Failure;
                    }

                    // ③ 每條標註與第一條的方向是否一致（世界座標方向）
                    if (!FENSABEX_DPT_Validator.SameWorldDirection(dims[0], dims[i], 0.0001))
                    {
                        RhinoApp.WriteLine("J " + EnglishName + " \u6700 \u4FEC\u7684\u671F\u4F98\u7C7A\u5206 ");
                        RhinoApp.WriteLine("\u8ACB\u55B6");
                        return Result.Failure;
                    }
                }

                // ---------- ④ GetPoint 進行移動 ----------
                // GetPoint perspective 必須先把該視圖的 CPlane 暫時換成標註所在 plane，
                // 否則點擊點會被投到 perspective 視圖當下的 CPlane 上，與標註的 plane 不同
                RhinoViewport pview = rDoc.Views.ActiveView.ActiveViewport;
                // origCPlane stays Plane.Unset outside perspective views, and the finally block
                // restores it only when usePerspective is true.
                bool usePerspective = pview.IsPerspectiveProjection;
                Plane origCPlane = Plane.Unset;
                if (usePerspective)
                {
                    origCPlane = pview.ConstructionPlane();
                    // Only the first dimension's plane is used for the pick; the checks above
                    // compare extension directions, not planes.
                    pview.SetConstructionPlane(dims[0].Plane);
                    rDoc.Views.Redraw();
                }

                try
                {
                    // The getter receives the same dims list that is edited below, but it only
                    // draws from it.
                    FENSABEX_DPT_GetPoint gp = new FENSABEX_DPT_GetPoint(dims, moveAxisIsY);
                    gp.SetCommandPrompt("\u8ACB\u651E\u6280\u52D5\u7684\u7E22");

                // Returning here still runs the outer finally, so the construction plane is
                // restored on cancel.
                if (gp.Get() != GetResult.Point) return Result.Cancel;

                // The picked point is in world coordinates; each dimension projects it into its
                // own plane below.
                Point3d cursorWorld = gp.Point();

                // ---------- ⑤ 在 document 上套用變更 ----------
                uint undoSerial = rDoc.BeginUndoRecord(EnglishName);
                try
                {
                    for (int i = 0; i < dims.Count; i++)
                    {
                        LinearDimension ld    = dims[i];
                        RhinoObject    rhObj = rhObjs[i];

                        // ① 把「世界點」轉成本地座標（Plane 座標系）
                        double u3, v3;
                        // This is the same projection as the preview, so the committed position
                        // matches what was last drawn for this point.
                        ld.Plane.ClosestParameter(cursorWorld, out u3, out v3);

                        // Only TextPosition and DimensionLinePoint change, and only on the move
                        // axis; the extension line ends are left as they were.
                        if (moveAxisIsY)   // 沿 Y 方向移動
                        {
                            ld.TextPosition   = new Point2d(ld.TextPosition.X, v3);
                            ld.DimensionLinePoint = new Point2d(ld.DimensionLinePoint.X, v3);
                        }
                        else               // 沿 X 方向移動
                        {
                            ld.TextPosition   = new Point2d(u3, ld.TextPosition.Y);
                            ld.DimensionLinePoint = new Point2d(u3, ld.DimensionLinePoint.Y);
                        }

                        // 把更動套用回物件
                        rhObj.CommitChanges();
                    }
                }
                finally
                {
                    rDoc.EndUndoRecord(undoSerial);
                }

                // Redraws so the committed dimensions show before the finally block restores the
                // plane.
                rDoc.Views.Redraw();
                return Result.Success;
                }
                finally
                {
                    // 還原 viewport CPlane，避免影響使用者當下的工作平面
                    if (usePerspective)
                    {
                        pview.SetConstructionPlane(origCPlane);
                        rDoc.Views.Redraw();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from selection or viewport calls, is written to the
                // command line and reported as Failure.
                RhinoApp.WriteLine("J " + EnglishName + " \u4E57 \uFF1C " + ex.Message);
                RhinoApp.WriteLine("\u8ACB\u4E3A\u4F55");
                return Result.Failure;
            }
        }
    }
}
