/*
 * Adds outline curves such as rectangles, ellipses, diamonds, arrows, polygons and ribbons around
 * text objects in the Rhino document. RunCommand gathers text from the current selection or from a
 * prompt, asks a dialog for the shape, then passes the objects, the shape, the session scale and
 * the active construction plane to AddFrameCurvesToObjects. For each text,
 * BuildFrameCurvesForTextObject temporarily replaces the text with an unrotated copy on world XY
 * and measures that copy. It builds the outline in XY through CreateFrameCurves and the shape
 * helpers, restores the text, and then moves the outline back into the text's plane. All document
 * edits, including the temporary replacements, fall inside one undo record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using ql;

namespace VELBEREX
{
  /// <summary>
  /// 選択したテキストに四角や菱形などの囲い線を追加する
  /// </summary>
  public class FENSABEX_TB : Command
  {
    /// <summary>
    /// The name comes from sc.Pn(); the same call also names the undo record opened in
    /// AddFrameCurvesToObjects.
    /// </summary>
    public override string EnglishName => sc.Pn();

    /// <summary>
    /// Each step has its own try/catch, so a failure writes its own message and returns Failure;
    /// the outer catch covers anything else. The result is Nothing when no text is gathered, Cancel
    /// when the dialog yields no shape, and Success otherwise, even if no frames were created.
    /// </summary>
    protected override Result RunCommand(RhinoDoc doc, RunMode mode)
    {
      try
      {
        // ドキュメント確認
        if (doc == null)
        {
          RhinoApp.WriteLine(sc.Pc());
          return Result.Failure;
        }

        // 現在の作業平面を取得
        Plane constructionPlane;
        try
        {
          var view = doc.Views.ActiveView;
          if (view == null)
          {
            RhinoApp.WriteLine(sc.Dp());
            return Result.Failure;
          }
          constructionPlane = view.ActiveViewport.ConstructionPlane();
        }
        catch (Exception ex)
        {
          RhinoApp.WriteLine(sc.PO() + ex.Message);
          return Result.Failure;
        }

        // テキストオブジェクトの取得
        List<RhinoObject> selectedObjects;
        try
        {
          // GetTextObjects returns null when the user cancels the prompt; the check below treats
          // that the same as an empty list.
          selectedObjects = GetTextObjects(doc);
        }
        catch (Exception ex)
        {
          RhinoApp.WriteLine(sc.Po() + ex.Message);
          return Result.Failure;
        }

        if (selectedObjects == null || selectedObjects.Count == 0)
        {
          RhinoApp.WriteLine(sc.PP());
          return Result.Nothing;
        }

        // ダイアログで図形タイプを選択
        FENSABEX_TB_Shape? selectedShape = null;
        try
        {
          // The dialog is disposed after SelectedShape is read; a null value means no shape was
          // chosen and leads to Cancel.
          using (var dialog = new FENSABEX_TB_Dialog())
          {
            dialog.ShowModal(RhinoEtoApp.MainWindow);
            selectedShape = dialog.SelectedShape;
          }
        }
        catch (Exception ex)
        {
          RhinoApp.WriteLine(sc.Pp() + ex.Message);
          RhinoApp.WriteLine(sc.Pe());
          return Result.Failure;
        }

        if (!selectedShape.HasValue)
        {
          RhinoApp.WriteLine(sc.PQ());
          return Result.Cancel;
        }

        // 図形を追加
        int createdCount = 0;
        try
        {
          // FENSABEX_TB_Session.Scale is read at this moment and later multiplied by the per-shape
          // size factor. The returned count is of text objects that got at least one curve, not of
          // curves.
          createdCount = AddFrameCurvesToObjects(doc, selectedObjects, selectedShape.Value, FENSABEX_TB_Session.Scale, constructionPlane);
          doc.Views.Redraw();
        }
        catch (Exception ex)
        {
          RhinoApp.WriteLine(sc.Pq() + ex.Message);
          RhinoApp.WriteLine(sc.PR());
          return Result.Failure;
        }

        RhinoApp.WriteLine(string.Format(sc.Pr(), createdCount));

        return Result.Success;
      }
      catch (Exception ex)
      {
        RhinoApp.WriteLine(sc.PS() + ex.Message);
        RhinoApp.WriteLine(sc.Pi());
        return Result.Failure;
      }
    }

    /// <summary>
    /// Prefers the current selection: if any preselected object holds a TextEntity, only those
    /// objects are returned and no prompt appears. Otherwise the user is prompted, and a cancelled
    /// or failed prompt returns null.
    /// </summary>
    private static List<RhinoObject> GetTextObjects(RhinoDoc doc)
    {
      var result = new List<RhinoObject>();

      // 既に選択されているテキストを取得
      var selectedObjects = doc.Objects.GetSelectedObjects(false, false);
      // Non-text objects in the selection are ignored.
      foreach (var obj in selectedObjects)
      {
        if (obj != null && obj.Geometry is TextEntity)
        {
          result.Add(obj);
        }
      }

      if (result.Count > 0) return result;

      // 未選択なら選択を促す
      var go = new GetObject();
      go.SetCommandPrompt(sc.Ps());
      // The Annotation filter also admits annotations other than text, so the TextEntity check in
      // the loop below is still needed.
      go.GeometryFilter = ObjectType.Annotation;
      go.GroupSelect = true;
      go.SubObjectSelect = false;
      // A minimum of 1 and a maximum of 0 let the user pick any number of objects, at least one.
      go.GetMultiple(1, 0);

      if (go.CommandResult() != Result.Success) return null;

      // References that do not resolve to a text object are skipped, so the list can end up empty
      // even after a successful pick.
      for (int i = 0; i < go.ObjectCount; i++)
      {
        var objRef = go.Object(i);
        if (objRef == null) continue;

        var rhinoObj = objRef.Object();
        if (rhinoObj != null && rhinoObj.Geometry is TextEntity)
        {
          result.Add(rhinoObj);
        }
      }

      return result;
    }

    /// <summary>
    /// Processes each object independently: an exception for one object is written to the command
    /// line and the loop continues with the next. Frames are drawn in red on the text's layer.
    /// Returns how many text objects received at least one curve; for example, a DoubleRect frame
    /// adds two curves but counts once.
    /// </summary>
    private static int AddFrameCurvesToObjects(
        RhinoDoc doc,
        List<RhinoObject> objects,
        FENSABEX_TB_Shape shape,
        double scale,
        Plane constructionPlane)
    {
      int createdCount = 0;
      // The undo record covers both the added curves and the temporary text replacements made
      // while measuring, so one undo reverts the whole command; the finally block closes it even
      // if the loop throws.
      uint undoRecord = doc.BeginUndoRecord(sc.Pn());
      try
      {
        foreach (var rhinoObj in objects)
        {
          try
          {
            if (!(rhinoObj.Geometry is TextEntity)) continue;

            var frameCurves = BuildFrameCurvesForTextObject(doc, rhinoObj, shape, scale, constructionPlane);
            if (frameCurves == null || frameCurves.Count == 0) continue;

            // 外枠カーブの属性を設定（赤色）
            // レイヤーはテキストと同じレイヤーにする
            var attributes = new ObjectAttributes();
            // Only the layer and color are set; other attributes of the text are not carried over
            // to the frame.
            attributes.LayerIndex = rhinoObj.Attributes.LayerIndex;
            attributes.ColorSource = ObjectColorSource.ColorFromObject;
            attributes.ObjectColor = System.Drawing.Color.Red;

            // フレームカーブを追加
            bool createdAny = false;
            foreach (var frameCurve in frameCurves)
            {
              var frameId = doc.Objects.AddCurve(frameCurve, attributes);
              if (frameId != Guid.Empty)
              {
                createdAny = true;
              }
            }

            // An object counts when AddCurve returned a non-empty id for any of its curves.
            if (createdAny) createdCount++;
          }
          catch (Exception ex)
          {
            RhinoApp.WriteLine(sc.PT() + ex.Message);
          }
        }
      }
      finally
      {
        doc.EndUndoRecord(undoRecord);
      }

      return createdCount;
    }

    /// <summary>
    /// Measures the text unrotated on world XY, where all shape builders work, then maps the
    /// outline back. The steps are: record the original plane, rotation and world box center;
    /// replace the document object with a WorldXY, zero-rotation copy and take its box; build and
    /// scale the shapes about that box's center; restore the text; rotate the curves; move their
    /// center to the box center expressed in plane coordinates; map WorldXY onto the text plane's
    /// axes; and translate by the text origin. Returns null on any failed step.
    /// </summary>
    private static List<Curve> BuildFrameCurvesForTextObject(
        RhinoDoc doc,
        RhinoObject textObj,
        FENSABEX_TB_Shape shape,
        double scale,
        Plane constructionPlane)
    {
      if (doc == null || textObj == null) return null;

      var textEntity = textObj.Geometry as TextEntity;
      if (textEntity == null) return null;

      // テキストの平面と回転角を取得
      var plane = textEntity.Plane;  // textEntityから直接取得
      // The same rotation value is used both to restore the text and to rotate the frame.
      var textRotation = textEntity.TextRotationRadians;

      // XY軸から平面の回転角（ラジアン）を取得（一時的にXY平面に移動する前に取得）
      double dotX = textEntity.Plane.XAxis * plane.XAxis;
      double dotY = textEntity.Plane.XAxis * plane.YAxis;
      double angleInPlane = Math.Atan2(dotY, dotX);

      // テキストの総回転角 = 文字の回転 + 平面の回転
      double totalRotation = textRotation + angleInPlane;

      // テキストの元の平面と位置を保持
      var originalPlane = textEntity.Plane;
      // The text plane's origin is the anchor to which the finished frame is translated in the
      // last step.
      var textPosition = originalPlane.Origin;

      // テキストの境界ボックスを取得（元の位置から、回転も含める）
      var boundingBox = textEntity.GetBoundingBox(true);
      // GetBoundingBox(true) gives a world-axis-aligned box of the text as placed; its center only
      // locates the frame, it does not size it.
      if (!boundingBox.IsValid) return null;

      // 実際の境界ボックスの中心を取得（ワールド座標系）
      var actualCenter = boundingBox.Center;

      // テキスト平面基準の相対座標を計算（文字の境界ボックス中心を計算）
      var relativeVector = actualCenter - textPosition;

      // テキスト平面の各軸に対する内積を計算
      double relX = relativeVector * plane.XAxis;
      // The offset from the text origin to the box center is projected onto the plane's axes, so
      // relativePoint holds that center in text-plane coordinates; for example, a center lying 5
      // along the plane's X axis and 2 along its Y axis gives (5, 2, 0).
      double relY = relativeVector * plane.YAxis;
      double relZ = relativeVector * plane.ZAxis;

      // テキスト平面基準の相対座標を作成
      var relativePoint = new Point3d(relX, relY, relZ);

      // TextEntity のコピーを作成（回転を0度にするため）
      var tempTextEntity = textEntity.Duplicate() as TextEntity;
      // The duplicate is placed on WorldXY with zero rotation and written into the document, so
      // the box taken below measures the text unrotated in the XY frame the shape builders assume.
      if (tempTextEntity == null) return null;

      // 回転を0度にしたテキストを一時的にXY平面に設定（元のオブジェクトを更新）
      tempTextEntity.Plane = Plane.WorldXY;  // XY平面
      tempTextEntity.TextRotationRadians = 0.0;  // 回転0度

      // 元のオブジェクトを回転なしのテキストに置き換え
      bool replaced = doc.Objects.Replace(textObj.Id, tempTextEntity);
      // If Replace fails, null is returned and no frame is built.
      if (!replaced) return null;

      // 置き換えた後のオブジェクトからBoundingBoxを取得
      var updatedTextObj = doc.Objects.FindId(textObj.Id);
      if (updatedTextObj == null) return null;
      var updatedTextEntity = updatedTextObj.Geometry as TextEntity;
      if (updatedTextEntity == null) return null;

      // From here on, each failure branch calls SetTextRotationState before returning, so the
      // document does not keep the temporary WorldXY copy.
      var bbox = updatedTextEntity.GetBoundingBox(true);
      if (!bbox.IsValid)
      {
        SetTextRotationState(doc, textObj.Id, updatedTextEntity, originalPlane, textRotation);
        return null;
      }

      // The frame is built, scaled and rotated about this center of the unrotated box.
      var worldCenter = bbox.Center;

      // 枠線となるカーブを作成（XY平面で作成）
      var frameCurves = CreateFrameCurves(bbox, shape);
      if (frameCurves == null || frameCurves.Count == 0)
      {
        SetTextRotationState(doc, textObj.Id, updatedTextEntity, originalPlane, textRotation);
        return null;
      }

      // 図形サイズを取得
      double shapeSizeFactor = GetShapeSizeFactor(shape);

      // 枠線を拡大縮小
      double scaleFactor = scale * shapeSizeFactor;
      // Scaling is skipped when the product is 1 within 1e-9. Example: a session scale of 1.0 with
      // Rectangle gives 1.0 × 1.1 = 1.1, so the rectangle grows 10% about the center; with Circle
      // the product stays 1.0 and no transform is applied.
      if (Math.Abs(scaleFactor - 1.0) > 1e-9)
      {
        var scaleTransform = Transform.Scale(worldCenter, scaleFactor);
        foreach (var curve in frameCurves)
        {
          curve.Transform(scaleTransform);
        }
      }

      // テキストを元の平面と回転に戻す
      SetTextRotationState(doc, textObj.Id, updatedTextEntity, originalPlane, textRotation);

      // 回転によって枠線をずらさないため、枠線に適用するのは総回転角
      if (Math.Abs(totalRotation) > 1e-9)
      {
        // Rotation happens about worldCenter before any translation, so the outline turns in place
        // around the box center rather than around the world origin.
        var rotateTransform = Transform.Rotation(totalRotation, Vector3d.ZAxis, worldCenter);
        foreach (var curve in frameCurves)
        {
          curve.Transform(rotateTransform);
        }
      }

      // 枠線を相対位置へ移動
      var translateVector = relativePoint - worldCenter;
      // After this move the frame's center sits at relativePoint, that is, at the text-plane
      // coordinates still laid out in world XY.
      if (!translateVector.IsZero)
      {
        var translateTransform = Transform.Translation(translateVector);
        foreach (var curve in frameCurves)
        {
          curve.Transform(translateTransform);
        }
      }

      // 枠線をテキスト平面の向きに変換
      var planeToXY = new Plane(Point3d.Origin, plane.XAxis, plane.YAxis);
      // planeToXY has the text plane's axes at the world origin, so this step orients the local
      // offset without moving it yet; for example, local (5, 2, 0) becomes 5·XAxis + 2·YAxis.
      var frameXYTransform = Transform.PlaneToPlane(Plane.WorldXY, planeToXY);
      foreach (var curve in frameCurves)
      {
        curve.Transform(frameXYTransform);
      }

      // テキスト位置へ移動
      var fromOriginTransform = Transform.Translation(textPosition.X, textPosition.Y, textPosition.Z);
      // Adding the text origin completes the placement: the frame center ends at textPosition plus
      // the mapped offset, which equals the original world box center.
      foreach (var curve in frameCurves)
      {
        curve.Transform(fromOriginTransform);
      }

      return frameCurves;
    }

    /// <summary>
    /// Ribbon returns two curves from CreateRibbonFrameCurves. DoubleRect adds the inner rectangle
    /// first and then the padded outer rectangle from CreateShapeCurve. Every other shape yields at
    /// most one curve, and a shape with no case gives an empty list, which the caller treats as
    /// failure.
    /// </summary>
    private static List<Curve> CreateFrameCurves(BoundingBox bbox, FENSABEX_TB_Shape shape)
    {
      var curves = new List<Curve>();

      // リボンの場合は特殊処理
      if (shape == FENSABEX_TB_Shape.Ribbon)
      {
        CreateRibbonFrameCurves(bbox, curves);
        return curves;
      }

      // 二重四角の場合は内側の四角を別カーブとして追加
      if (shape == FENSABEX_TB_Shape.DoubleRect)
      {
        var innerCurve = CreateShapeCurve(bbox, FENSABEX_TB_Shape.Rectangle);
        if (innerCurve != null) curves.Add(innerCurve);
      }

      // 通常の図形
      var curve = CreateShapeCurve(bbox, shape);
      if (curve != null)
      {
        curves.Add(curve);
      }

      return curves;
    }

    /// <summary>
    /// Writes a duplicate of textEntity, carrying the given plane and rotation, back to the object
    /// id; this undoes the temporary WorldXY placement.
    /// </summary>
    private static void SetTextRotationState(RhinoDoc doc, Guid objId, TextEntity textEntity, Plane plane, double rotation)
    {
      var tempTextEntity = textEntity.Duplicate() as TextEntity;
      if (tempTextEntity == null) return;

      tempTextEntity.Plane = plane;
      tempTextEntity.TextRotationRadians = rotation;

      doc.Objects.Replace(objId, tempTextEntity);
    }

    /// <summary>
    /// Diamond, Circle, Hexagon, HexRotated and Triangle keep a factor of 1.0; any other shape is
    /// grown by 10%. The factor is multiplied by the session scale in
    /// BuildFrameCurvesForTextObject.
    /// </summary>
    private static double GetShapeSizeFactor(FENSABEX_TB_Shape shape)
    {
      switch (shape)
      {
        case FENSABEX_TB_Shape.Diamond:
        case FENSABEX_TB_Shape.Circle:
        case FENSABEX_TB_Shape.Hexagon:
        case FENSABEX_TB_Shape.HexRotated:
        case FENSABEX_TB_Shape.Triangle:
          return 1.0;
        default:
          return 1.1;
      }
    }

    /// <summary>
    /// Every shape is built flat at z = 0 from the box's X and Y extents, matching the WorldXY
    /// placement of the measured copy. Rectangle traces the box exactly, and the 1.1 size factor
    /// later supplies its margin.
    /// </summary>
    private static Curve CreateShapeCurve(BoundingBox bbox, FENSABEX_TB_Shape shape)
    {
        // バウンディングボックスを取得して図形を追加

      double minX = bbox.Min.X;
      double maxX = bbox.Max.X;
      double minY = bbox.Min.Y;
      double maxY = bbox.Max.Y;

      double width = maxX - minX;
      double height = maxY - minY;
      var bboxCenter = bbox.Center;

      switch (shape)
      {
        case FENSABEX_TB_Shape.Rectangle:
          return CreatePolylineCurve(new[]
          {
            new Point3d(minX, minY, 0), new Point3d(maxX, minY, 0),
            new Point3d(maxX, maxY, 0), new Point3d(minX, maxY, 0), new Point3d(minX, minY, 0)
          });

        case FENSABEX_TB_Shape.Ellipse:
          {
            // The horizontal radius is 1.5 times the half-width; for example, width 20 and height
            // 4 give rx = 15 and ry = 2.
            double rx = (width / 2.0) * 1.5;
            double ry = height / 2.0;
            var ellipsePlane = new Plane(bboxCenter, Vector3d.ZAxis);
            return new Ellipse(ellipsePlane, rx, ry).ToNurbsCurve();
          }

        case FENSABEX_TB_Shape.RoundedRect:
          {
            // The radius is half the height, so each end is a semicircle through the box's
            // mid-height point; for example, height 4 gives radius 2 and straight edges of width −
            // 4.
            double radius = height / 2.0;

            var pStart = new Point3d(minX + radius, minY, 0);
            var pRightTop = new Point3d(maxX - radius, minY, 0);
            var pRightMid = new Point3d(maxX, bboxCenter.Y, 0);
            var pRightBot = new Point3d(maxX - radius, maxY, 0);
            var pLeftBot = new Point3d(minX + radius, maxY, 0);
            var pLeftMid = new Point3d(minX, bboxCenter.Y, 0);

            var linetop = new LineCurve(pStart, pRightTop);
            // The three-point arc passes through pRightMid, so it bulges out to maxX.
            var arcRight = new Arc(pRightTop, pRightMid, pRightBot).ToNurbsCurve();
            var linebottom = new LineCurve(pRightBot, pLeftBot);
            var arcLeft = new Arc(pLeftBot, pLeftMid, pStart).ToNurbsCurve();

            var polyCurve = new PolyCurve();
            polyCurve.Append(linetop);
            polyCurve.Append(arcRight);
            polyCurve.Append(linebottom);
            polyCurve.Append(arcLeft);
            return polyCurve;
          }

        case FENSABEX_TB_Shape.Diamond:
          {
            // hDist is half the width. When 1.17·height ≥ hDist, the side vertices sit 2·height
            // beyond the box. Otherwise dx = height/0.36; because maxX − center.X equals hDist,
            // the test reduces to dx ≤ hDist, and in that case dx becomes hDist + height/2.
            // Example: width 40 and height 4 give hDist 20; 4.68 < 20, dx = 11.1 ≤ 20, so dx = 22
            // and the left vertex lies at minX − 22.
            double vDist = height;
            double hDist = width / 2.0;
            double dx;

            if (vDist * 1.17 >= hDist)
            {
              dx = vDist / 0.5;
            }
            else
            {
              dx = vDist / 0.36;
              if (hDist + dx <= maxX - bboxCenter.X + hDist)
              {
                dx = hDist + height / 2.0;
              }
            }

            // The top and bottom vertices lie half a height above and below the box.
            return CreatePolylineCurve(new[]
            {
              new Point3d(minX - dx, bboxCenter.Y, 0),
              new Point3d(bboxCenter.X, maxY + height / 2.0, 0),
              new Point3d(maxX + dx, bboxCenter.Y, 0),
              new Point3d(bboxCenter.X, minY - height / 2.0, 0),
              new Point3d(minX - dx, bboxCenter.Y, 0)
            });
          }

        case FENSABEX_TB_Shape.BothArrow:
          {
            // The arrow point extends 0.6 × height beyond the box end at mid-height; for example,
            // height 5 puts the tip 3 units out.
            double arrowSize = height * 0.6;
            return CreatePolylineCurve(new[]
            {
                new Point3d(minX, minY, 0), new Point3d(maxX, minY, 0),
                new Point3d(maxX + arrowSize, bboxCenter.Y, 0),
                new Point3d(maxX, maxY, 0), new Point3d(minX, maxY, 0),
                new Point3d(minX - arrowSize, bboxCenter.Y, 0),
                new Point3d(minX, minY, 0)
            });
          }

        case FENSABEX_TB_Shape.RightArrow:
          {
            double arrowSize = height * 0.6;
            return CreatePolylineCurve(new[]
            {
                new Point3d(minX, minY, 0), new Point3d(maxX, minY, 0),
                new Point3d(maxX + arrowSize, bboxCenter.Y, 0),
                new Point3d(maxX, maxY, 0), new Point3d(minX, maxY, 0),
                new Point3d(minX, minY, 0)
            });
          }

        // RightArrow mirrored, with the outline starting from the right edge.
        case FENSABEX_TB_Shape.LeftArrow:
          {
            double arrowSize = height * 0.6;
            return CreatePolylineCurve(new[]
            {
                new Point3d(maxX, minY, 0), new Point3d(maxX, maxY, 0),
                new Point3d(minX, maxY, 0), new Point3d(minX - arrowSize, bboxCenter.Y, 0),
                new Point3d(minX, minY, 0), new Point3d(maxX, minY, 0)
            });
          }

        case FENSABEX_TB_Shape.Circle:
          {
            // CalculateCircleRadius chooses between half the width and a radius based on the
            // height.
            double radius = CalculateCircleRadius(width, height);
            var plane = new Plane(bboxCenter, Vector3d.ZAxis);
            return new Circle(plane, radius).ToNurbsCurve();
          }

        // An angle of π/2 puts the first vertex straight above the center, so Pentagon and
        // Triangle point up; Hexagon, with 0, puts a vertex on the +X side, while HexRotated puts
        // one on top.
        case FENSABEX_TB_Shape.Pentagon:
          return CreatePolygonCurve(bboxCenter, width, height, 5, Math.PI / 2.0);

        case FENSABEX_TB_Shape.Hexagon:
          return CreatePolygonCurve(bboxCenter, width, height, 6, 0);

        case FENSABEX_TB_Shape.HexRotated:
          return CreatePolygonCurve(bboxCenter, width, height, 6, Math.PI / 2.0);

        case FENSABEX_TB_Shape.Triangle:
          return CreatePolygonCurve(bboxCenter, width, height, 3, Math.PI / 2.0);

        // Only the outer padded rectangle comes from here; CreateFrameCurves adds the inner one
        // separately.
        case FENSABEX_TB_Shape.DoubleRect:
          return CreateOuterRectCurve(bbox);

        default:
          return null;
      }
    }

    /// <summary>
    /// Callers close their shapes by repeating the first point in the array.
    /// </summary>
    private static Curve CreatePolylineCurve(Point3d[] points)
    {
      return new Polyline(points).ToNurbsCurve();
    }

    /// <summary>
    /// Starts from half the width; if 1.17·height reaches that value, height/0.9 is used instead.
    /// Example: width 20 and height 5 give 5.85 &lt; 10, so the radius stays 10. Width 8 and height
    /// 5 give 5.85 ≥ 4, so the radius becomes about 5.56.
    /// </summary>
    private static double CalculateCircleRadius(double width, double height)
    {
      double radius = width / 2.0;
      double vDist = height;
      if (vDist * 1.17 >= radius)
      {
        radius = vDist / 0.9;
      }
      return radius;
    }

    /// <summary>
    /// Vertices lie on the circle from CalculateCircleRadius, spaced by 2π/sides starting at
    /// startAngle; the extra array slot repeats the first point so the polyline closes.
    /// </summary>
    private static Curve CreatePolygonCurve(Point3d center, double width, double height, int sides, double startAngle)
    {
      double radius = CalculateCircleRadius(width, height);
      var points = new Point3d[sides + 1];
      for (int i = 0; i < sides; i++)
      {
        double angle = startAngle + (i * 2.0 * Math.PI / sides);
        points[i] = new Point3d(
          center.X + radius * Math.Cos(angle),
          center.Y + radius * Math.Sin(angle),
          0
        );
      }
      points[sides] = points[0];
      return CreatePolylineCurve(points);
    }

    /// <summary>
    /// Adds two polylines, each covering half of the box outline plus a folded tail beyond one end,
    /// with all offsets in units of the text height h.
    /// </summary>
    private static void CreateRibbonFrameCurves(BoundingBox bbox, List<Curve> curves)
    {
      double minX = bbox.Min.X;
      double minY = bbox.Min.Y;
      double maxX = bbox.Max.X;
      double maxY = bbox.Max.Y;

      double height = maxY - minY;
      double widthUnit = height;
      // The tail's levels are maxY − h/3, maxY − 5h/6 and maxY − 4h/3, the last lying a third of a
      // height below the box; for example, with h = 3 and maxY = 3 they are 2, 0.5 and −1.
      double arrowMinY = maxY - height / 3.0;
      double arrowMid = arrowMinY - height / 2.0;
      double arrowMaxY = arrowMid - height / 2.0;

      // leftEnd returns to leftStart (0.6 out, then 0.6 back), so the notch sits at leftMid, 0.6
      // heights inward; arrowTip lies 2.5 heights right of leftStart, which is one height right of
      // minX.
      double leftStart = minX - 1.5 * widthUnit;
      double leftMid = leftStart + 0.6 * widthUnit;
      double leftEnd = leftMid - 0.6 * widthUnit;
      double arrowTip = leftEnd + 2.5 * widthUnit;

      var leftPoints = new[]
      {
        new Point3d(maxX, arrowMinY, 0), new Point3d(maxX, maxY, 0),
        new Point3d(minX, maxY, 0), new Point3d(minX, arrowMinY, 0),
        new Point3d(minX, arrowMinY, 0), new Point3d(leftStart, arrowMinY, 0),
        new Point3d(leftMid, arrowMid, 0), new Point3d(leftEnd, arrowMaxY, 0),
        new Point3d(arrowTip, arrowMaxY, 0), new Point3d(arrowTip, minY, 0),
        new Point3d(minX, minY, 0), new Point3d(arrowTip, arrowMaxY, 0)
      };

      // Mirror of the left side: rightEnd equals rightStart, and arrowTipRight lies one height
      // left of maxX.
      double rightStart = maxX + 1.5 * widthUnit;
      double rightMid = rightStart - 0.6 * widthUnit;
      double rightEnd = rightMid + 0.6 * widthUnit;
      double arrowTipRight = rightEnd - 2.5 * widthUnit;

      var rightPoints = new[]
      {
        new Point3d(minX, arrowMinY, 0), new Point3d(minX, minY, 0),
        new Point3d(maxX, minY, 0), new Point3d(maxX, arrowMinY, 0),
        new Point3d(maxX, arrowMinY, 0), new Point3d(rightStart, arrowMinY, 0),
        new Point3d(rightMid, arrowMid, 0), new Point3d(rightEnd, arrowMaxY, 0),
        new Point3d(arrowTipRight, arrowMaxY, 0), new Point3d(arrowTipRight, minY, 0),
        new Point3d(maxX, minY, 0), new Point3d(arrowTipRight, arrowMaxY, 0)
      };

      var leftCurve = new Polyline(leftPoints).ToNurbsCurve();
      var rightCurve = new Polyline(rightPoints).ToNurbsCurve();

      if (leftCurve != null) curves.Add(leftCurve);
      if (rightCurve != null) curves.Add(rightCurve);
    }

    private static Curve CreateOuterRectCurve(BoundingBox bbox)
    {
      double minX = bbox.Min.X;
      double maxX = bbox.Max.X;
      double minY = bbox.Min.Y;
      double maxY = bbox.Max.Y;

      double height = maxY - minY;
      // The padding is a quarter of the text height on every side; for example, height 8 gives 2
      // units, so the outer box is 4 wider and 4 taller than the text box.
      double outerPadding = height * 0.25;

      var points = new[]
      {
        new Point3d(minX, minY, 0),
        new Point3d(maxX, minY, 0),
        new Point3d(maxX, maxY, 0),
        new Point3d(minX, maxY, 0),
        new Point3d(minX, minY, 0),
        new Point3d(minX - outerPadding, minY - outerPadding, 0),
        new Point3d(maxX + outerPadding, minY - outerPadding, 0),
        new Point3d(maxX + outerPadding, maxY + outerPadding, 0),
        new Point3d(minX - outerPadding, maxY + outerPadding, 0),
        new Point3d(minX - outerPadding, minY - outerPadding, 0)
      };

      // Skip(5) drops the first five points, which trace the unpadded box, and keeps the closed
      // padded rectangle.
      return CreatePolylineCurve(points.Skip(5).ToArray());
    }
  }
}
