/*
 * Defines two text commands. FENSABEX_TJ hides a picked text and lets the user pick more texts,
 * whose plain text is appended while a conduit and a mouse callback draw a live preview on the
 * source plane. It then asks for one of two line-joining options and places one new text at a
 * picked point, using the source's style, attributes, height and justification, and deletes the
 * hidden originals; cancel or failure shows them again. FENSABEX_TSW swaps the plain text of two
 * picked texts under one undo record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
  // 預覽 Conduit
  public class FENSABEX_TJ_PreviewConduit : DisplayConduit
  {
    public string PreviewText
    {
      get => _previewText;
      set => _previewText = value;
    }

    public Rhino.Geometry.Point3d AnchorPoint
    {
      get => _anchorPoint;
      set => _anchorPoint = value;
    }

    public Rhino.Geometry.Plane RefPlane
    {
      get => _refPlane;
      set => _refPlane = value;
    }

    public double PreviewHeight
    {
      get => _previewHeight;
      set => _previewHeight = value;
    }

    public string FontName
    {
      get => _fontName;
      set => _fontName = value;
    }

    public Color PreviewColor
    {
      get => _previewColor;
      set => _previewColor = value;
    }

    /// <summary>
    /// Draws nothing until there is text and an anchor. The anchor starts Unset and is only set by
    /// the mouse callback, so the preview appears once the mouse moves over a view. Alignment is
    /// fixed at left/bottom here, while the later point preview uses the source justification.
    /// </summary>
    protected override void DrawForeground(DrawEventArgs e)
    {
      if (string.IsNullOrEmpty(PreviewText)) return;
      if (AnchorPoint == Rhino.Geometry.Point3d.Unset) return;

      try
      {
        var previewPlane = new Rhino.Geometry.Plane(AnchorPoint, RefPlane.XAxis, RefPlane.YAxis);
        e.Display.Draw3dText(
          PreviewText,
          PreviewColor,
          previewPlane,
          PreviewHeight,
          FontName,
          false,
          false,
          Rhino.DocObjects.TextHorizontalAlignment.Left,
          Rhino.DocObjects.TextVerticalAlignment.Bottom
        );
      }
      catch (System.Exception ex)
      {
        FENSABEX_TJ_Config.Error(ql.sc.pW() + ex.Message);
      }
    }

    /// <summary>
    /// With these defaults (no anchor, World XY), an unconfigured conduit draws nothing.
    /// </summary>
    private string _previewText = ql.sc.J();
    private Rhino.Geometry.Point3d _anchorPoint = Rhino.Geometry.Point3d.Unset;
    private Rhino.Geometry.Plane _refPlane = Rhino.Geometry.Plane.WorldXY;
    private double _previewHeight = 1.0;
    private string _fontName = ql.sc.eN();
    private Color _previewColor = Color.FromArgb(80, 80, 80);
  }

  public class FENSABEX_TJ_MouseCallback : MouseCallback
  {
    private FENSABEX_TJ_PreviewConduit _conduit;
    private Rhino.Geometry.Plane _refPlane;

    public FENSABEX_TJ_PreviewConduit Conduit
    {
      get => _conduit;
      set => _conduit = value;
    }

    public Rhino.Geometry.Plane RefPlane
    {
      get => _refPlane;
      set => _refPlane = value;
    }

    protected override void OnMouseMove(MouseCallbackEventArgs e)
    {
      base.OnMouseMove(e);

      if (Conduit == null) return;
      if (e == null || e.View == null) return;

      try
      {
        var vp = e.View.ActiveViewport;
        if (vp == null) return;

        // The frustum line under the cursor is intersected with RefPlane. When the line is
        // parallel to the plane there is no intersection, and the anchor keeps its last value.
        if (!vp.GetFrustumLine(e.ViewportPoint.X, e.ViewportPoint.Y, out var line))
          return;

        double t;
        if (Rhino.Geometry.Intersect.Intersection.LinePlane(line, RefPlane, out t))
        {
          Conduit.AnchorPoint = line.PointAt(t);
          // The redraw is needed because the conduit only reads AnchorPoint while drawing.
          e.View.Redraw();
        }
      }
      catch (System.Exception ex)
      {
        FENSABEX_TJ_Config.Error(ql.sc.pw() + ex.Message);
      }
    }
  }

  public class FENSABEX_TJ : Command
  {
    public override string EnglishName => ql.sc.pL();

    protected override Result RunCommand(RhinoDoc? doc, RunMode mode)
    {
      if (doc == null) return Result.Failure;
      // One undo record spans the whole command. undoEnded ensures it is ended once across the
      // cancel paths, the catch and the finally block.
      uint undo = doc.BeginUndoRecord(ql.sc.pL());
      bool undoEnded = false;
      // Holds the ids of texts hidden during the command. They are deleted when the new text is
      // placed and shown again on the other exits.
      var hiddenObjects = new List<System.Guid>();
      FENSABEX_TJ_PreviewConduit conduit = null;
      FENSABEX_TJ_MouseCallback mouseCb = null;
      try
      {
        // 第一步：選擇要複製的文字
        var go1 = new GetObject();
        go1.SetCommandPrompt(ql.sc.pX());
        go1.GeometryFilter = ObjectType.Annotation;
        go1.SubObjectSelect = false;
        go1.EnablePreSelect(false, true);

        if (go1.Get() != GetResult.Object)
          return Result.Cancel;

        var textObj = go1.Object(0).Object();
        var textGeo = textObj.Geometry as Rhino.Geometry.TextEntity;
        if (textGeo == null)
        {
          FENSABEX_TJ_Config.Hint(ql.sc.px());
          return Result.Cancel;
        }

        // Copies of the geometry and attributes are taken before the original is hidden, so
        // AddText can reuse the source's style and attributes.
        var sourceText = (Rhino.Geometry.TextEntity)textGeo.Duplicate();
        var sourceAttr = textObj.Attributes.Duplicate();

        string insertText = textGeo.PlainText ?? ql.sc.J();
        var sourceJust = textGeo.Justification;
        SplitJustification(sourceJust);

        var refPlane = textGeo.Plane;
        double baseHeight = textGeo.TextHeight;
        double scale = textGeo.DimensionScale;
        // The preview height is the scaled size: TextHeight 2.5 with DimensionScale 10 gives 25. A
        // zero scale gives 0, so the base height is used instead. AddText receives the unscaled
        // pair separately.
        double textHeight = baseHeight * scale;
        if (textHeight <= 0.0) textHeight = baseHeight;

        string fontName = ql.sc.eN();
        try
        {
          // The font comes from the source's dimension style, or from the current style when the
          // id is empty or not found. Any error is ignored and the default font name stays.
          var dimStyle = (textGeo.DimensionStyleId != System.Guid.Empty)
            ? doc.DimStyles.FindId(textGeo.DimensionStyleId)
            : null;

          if (dimStyle == null) dimStyle = doc.DimStyles.Current;
          if (dimStyle != null && dimStyle.Font != null && !string.IsNullOrWhiteSpace(dimStyle.Font.QuartetName))
            fontName = dimStyle.Font.QuartetName;
        }
        catch { }

        // Hiding the source keeps it out of the preview and also keeps it from being picked again
        // in the append loop.
        doc.Objects.Hide(textObj.Id, true);
        hiddenObjects.Add(textObj.Id);
        doc.Views.Redraw();

        // 選擇性追加文字（可空）
        conduit = new FENSABEX_TJ_PreviewConduit
        {
          PreviewText = insertText,
          RefPlane = refPlane,
          PreviewHeight = textHeight,
          FontName = fontName,
          AnchorPoint = Rhino.Geometry.Point3d.Unset
        };
        // The conduit and the mouse callback stay enabled only for the append loop; finally
        // disables them if the loop is left early.
        conduit.Enabled = true;

        mouseCb = new FENSABEX_TJ_MouseCallback
        {
          Conduit = conduit,
          RefPlane = refPlane
        };
        mouseCb.Enabled = true;

        bool appendDone = false;
        while (!appendDone)
        {
          var go2 = new GetObject();
          // The prompt shows how many '\n'-separated lines the text has now; for "A\nB" that is 2.
          go2.SetCommandPrompt(
            ql.sc.kX() +
            insertText.Split('\n').Length +
            ql.sc.pY()
          );

          go2.GeometryFilter = ObjectType.Annotation;
          go2.SubObjectSelect = false;
          // AcceptNothing lets Enter finish appending. Turning off deselection keeps earlier picks
          // from being deselected between rounds.
          go2.AcceptNothing(true);
          go2.EnablePreSelect(false, true);
          go2.DeselectAllBeforePostSelect = false;

          var result = go2.Get();
          if (result == GetResult.Cancel)
          {
            return CancelAndRestore(doc, undo, ql.sc.py(), ref undoEnded, hiddenObjects);
          }

          if (result == GetResult.Nothing)
          {
            appendDone = true;
            break;
          }

          if (result == GetResult.Object)
          {
            var appObj = go2.Object(0).Object();
            if (appObj != null)
            {
              var appText = appObj.Geometry as Rhino.Geometry.TextEntity;
              if (appText != null)
              {
                // The picked plain text is concatenated onto insertText, and the original is
                // hidden and recorded for later deletion before the preview refreshes.
                insertText = insertText + ql.sc.kc() + (appText.PlainText);
                doc.Objects.Hide(appObj.Id, true);
                hiddenObjects.Add(appObj.Id);

                conduit.PreviewText = insertText;
                doc.Views.Redraw();
                continue;
              }
            }
            // A picked annotation that is not a TextEntity only produces a hint, and the loop asks
            // again.
            FENSABEX_TJ_Config.Hint(ql.sc.pZ());
          }
        }

        conduit.Enabled = false;
        mouseCb.Enabled = false;

        // 方向 + 位置
        var goDir = new GetOption();
        goDir.SetCommandPrompt(ql.sc.pz());

        int keepIndex = goDir.AddOption(ql.sc.QA());
        goDir.AddOption(ql.sc.Qa());
        // Accepting the default leaves keepDirection true, because only an Option result changes
        // it.
        goDir.SetDefaultInteger(keepIndex);

        bool keepDirection = true;
        var dirRes = goDir.Get();
        if (dirRes == GetResult.Cancel)
        {
          return CancelAndRestore(doc, undo, ql.sc.QB(), ref undoEnded, hiddenObjects);
        }

        if (dirRes == GetResult.Option)
        {
          keepDirection = (goDir.OptionIndex() == keepIndex);
        }

        var lines = insertText.Split('\n');
        // The accumulated text is split on '\n' and rejoined with one of two joiners, depending on
        // the chosen option.
        string joinedText = keepDirection ? string.Join(ql.sc.kc(), lines) : string.Join(ql.sc.EN(), lines);

        var srcJust = sourceJust;

        // The source justification is split into its two parts so that the point preview aligns
        // the same way as the final text.
        var (vPref, hPref) = SplitJustification(srcJust);

        var vertAlign = ToVerticalAlignment(vPref); // Top/Middle/Bottom
        var horizAlign = ToHorizontalAlignment(hPref); // Left/Center/Right

        var gp = new Rhino.Input.Custom.GetPoint();
        gp.SetCommandPrompt(ql.sc.Qb());

        // These values are copied into locals for the DynamicDraw lambda. It draws the joined text
        // at the cursor on a plane parallel to the source plane.
        Plane plane = refPlane;
        string draw1 = joinedText;
        double height1 = textHeight;
        string font1 = fontName;
        var horiz1 = horizAlign;
        var vert1 = vertAlign;

        gp.DynamicDraw += (sender, ev) =>
        {
          try
          {
            var p = new Rhino.Geometry.Plane(ev.CurrentPoint, plane.XAxis, plane.YAxis);
            ev.Display.Draw3dText(
              draw1,
              Color.FromArgb(80, 80, 80),
              p,
              height1,
              font1,
              false,
              false,
              horiz1,
              vert1
            );
          }
          catch (System.Exception ex)
          {
            FENSABEX_TJ_Config.Error(ql.sc.pW() + ex.Message);
          }
        };

        var gpRes = gp.Get();
        if (gpRes == GetResult.Cancel)
        {
          return CancelAndRestore(doc, undo, ql.sc.QC(), ref undoEnded, hiddenObjects);
        }

        // Only a picked point adds text. The originals are then deleted and the list is cleared,
        // so finally does not show them again. Any other result leaves the list filled, and
        // finally shows them.
        if (gpRes == GetResult.Point)
        {
          var p = gp.Point();
          AddText(doc, sourceText, sourceAttr, joinedText, srcJust, p, plane, baseHeight, scale);

          foreach (var id in hiddenObjects)
            doc.Objects.Delete(id, true);
          hiddenObjects.Clear();
        }

        doc.Views.Redraw();
        return Result.Success;
      }
      catch (System.Exception ex)
      {
        FENSABEX_TJ_Config.Error(ql.sc.Qc() + ex.Message);
        FENSABEX_TJ_Config.Hint(ql.sc.QD());

        // On failure the hidden texts are shown and the undo record is closed here. Clearing the
        // list and setting undoEnded keep finally from repeating this.
        foreach (var id in hiddenObjects)
          doc.Objects.Show(id, true);
        hiddenObjects.Clear();

        if (!undoEnded)
        {
          doc.EndUndoRecord(undo);
          undoEnded = true;
        }
        return Result.Failure;
      }
      finally
      {
        if (conduit != null) conduit.Enabled = false;
        if (mouseCb != null) mouseCb.Enabled = false;
        // finally runs on every exit, including the early returns, so enabled preview hooks are
        // turned off and an open undo record is ended.
        if (!undoEnded) doc.EndUndoRecord(undo);

        if (hiddenObjects != null && hiddenObjects.Count > 0)
        {
          foreach (var id in hiddenObjects)
          {
            // Each show is attempted on its own, so one failure does not stop the rest.
            try { doc.Objects.Show(id, true); } catch { }
          }
          hiddenObjects.Clear();
          doc.Views.Redraw();
        }
      }
    }

    /// <summary>
    /// This is the shared cancel path. It ends the undo record if it is still open, then shows and
    /// clears the hidden texts so finally has nothing left to restore. It redraws and returns
    /// Cancel.
    /// </summary>
    private static Result CancelAndRestore(RhinoDoc doc, uint undoRecord, string message, ref bool undoEnded, System.Collections.Generic.List<System.Guid> hiddenIds)
    {
      if (!undoEnded) { doc.EndUndoRecord(undoRecord); undoEnded = true; }
      if (hiddenIds != null)
      {
        foreach (var id in hiddenIds)
          doc.Objects.Show(id, true);
        hiddenIds.Clear();
      }
      doc.Views.Redraw();
      return Result.Cancel;
    }

    /// <summary>
    /// Finds each part by searching for substrings in the enum's name, starting from the ql.sc.Qd()
    /// and ql.sc.QE() defaults; the first match in each if-chain wins.
    /// </summary>
    private static (string Vertical, string Horizontal) SplitJustification(TextJustification justification)
    {
      var vertical = ql.sc.Qd();
      var horizontal = ql.sc.QE();

      var s = justification.ToString();
      if (s.Contains(ql.sc.Qe())) vertical = ql.sc.Qe();
      else if (s.Contains(ql.sc.Qd())) vertical = ql.sc.Qd();
      else if (s.Contains(ql.sc.QF())) vertical = ql.sc.QF();

      if (s.Contains(ql.sc.Qf())) horizontal = ql.sc.Qf();
      else if (s.Contains(ql.sc.QE())) horizontal = ql.sc.QE();
      else if (s.Contains(ql.sc.QG())) horizontal = ql.sc.QG();

      return (vertical, horizontal);
    }

    /// <summary>
    /// Cycles one axis through three values and takes the other axis from the preferred argument.
    /// With flipHorizontal, ql.sc.Qf() becomes ql.sc.QE(), ql.sc.QE() becomes ql.sc.QG(), and
    /// anything else becomes ql.sc.Qf().
    /// </summary>
    private static TextJustification FlipJustification(TextJustification justification, bool flipHorizontal, string preferredVertical, string preferredHorizontal)
    {
      var (vertical, horizontal) = SplitJustification(justification);

      if (flipHorizontal)
      {
        string flippedHorizontal = (horizontal == ql.sc.Qf()) ? ql.sc.QE() : ((horizontal == ql.sc.QE()) ? ql.sc.QG() : ql.sc.Qf());
        return ComposeJustification(preferredVertical, flippedHorizontal);
      }

      string flippedVertical = (vertical == ql.sc.Qe()) ? ql.sc.Qd() : ((vertical == ql.sc.Qd()) ? ql.sc.QF() : ql.sc.Qe());
      return ComposeJustification(flippedVertical, preferredHorizontal);
    }

    /// <summary>
    /// Concatenates the vertical and horizontal parts and parses the result as an enum name; a pair
    /// that does not parse falls back to MiddleCenter.
    /// </summary>
    private static TextJustification ComposeJustification(string vertical, string horizontal)
    {
      if (Enum.TryParse<TextJustification>(vertical + horizontal, out var e)) return e;
      return TextJustification.MiddleCenter;
    }

    /// <summary>
    /// An unrecognised part maps to Left here and to Bottom in ToVerticalAlignment.
    /// </summary>
    private static TextHorizontalAlignment ToHorizontalAlignment(string horizontal)
    {
      if (horizontal == ql.sc.Qf()) return TextHorizontalAlignment.Left;
      if (horizontal == ql.sc.QE()) return TextHorizontalAlignment.Center;
      if (horizontal == ql.sc.QG()) return TextHorizontalAlignment.Right;
      return TextHorizontalAlignment.Left;
    }

    private static TextVerticalAlignment ToVerticalAlignment(string vertical)
    {
      if (vertical == ql.sc.Qe()) return TextVerticalAlignment.Top;
      if (vertical == ql.sc.Qd()) return TextVerticalAlignment.Middle;
      if (vertical == ql.sc.QF()) return TextVerticalAlignment.Bottom;
      return TextVerticalAlignment.Bottom;
    }

    /// <summary>
    /// Builds the text on a plane through the point with the source plane's axes, using the
    /// source's dimension style or the current one. It then sets height, scale and justification
    /// explicitly so they match the source rather than the style.
    /// </summary>
    private static void AddText(RhinoDoc doc, Rhino.Geometry.TextEntity source, ObjectAttributes attributes, string text, TextJustification justification, Rhino.Geometry.Point3d point, Plane refPlane, double height, double scale)
    {
      var insertionPlane = new Rhino.Geometry.Plane(point, refPlane.XAxis, refPlane.YAxis);

      var baseDimStyle =
        (source.DimensionStyleId != System.Guid.Empty)
        ? doc.DimStyles.FindId(source.DimensionStyleId)
        : null;

      if (baseDimStyle == null) baseDimStyle = doc.DimStyles.Current;

      var newText = Rhino.Geometry.TextEntity.Create(
        text,
        insertionPlane,
        baseDimStyle,
        false,
        0.0,
        0.0
      );

      // A null from Create, or an empty id from AddText, is only reported; no object is added.
      if (newText == null)
      {
        FENSABEX_TJ_Config.Error(ql.sc.Qg());
        return;
      }

      newText.TextHeight = height;
      newText.DimensionScale = scale;
      newText.Justification = justification;

      var guid = doc.Objects.AddText(newText, attributes);
      if (guid == System.Guid.Empty)
        FENSABEX_TJ_Config.Error(ql.sc.QH());
    }

    /// <summary>
    /// Replaces ql.sc.kc() with ql.sc.Qh() and cuts text longer than 30 characters to its first 30
    /// plus ql.sc.Eu(); a 45-character text keeps characters 0–29.
    /// </summary>
    private static string Abbreviate(string text)
    {
      if (string.IsNullOrEmpty(text)) return ql.sc.J();
      text = text.Replace(ql.sc.kc(), ql.sc.Qh());
      if (text.Length <= 30) return text;
      return text.Substring(0, 30) + ql.sc.Eu();
    }
  }

  // 命令：FENSABEX_TSW（兩筆文字互換內容）
  public class FENSABEX_TSW : Rhino.Commands.Command
  {
    public override string EnglishName => ql.sc.ph();

    /// <summary>
    /// A null document counts as Failure. Cancel at either pick returns Cancel, and a missing or
    /// non-text pick returns Nothing without changing the document.
    /// </summary>
    protected override Rhino.Commands.Result RunCommand(RhinoDoc? doc, Rhino.Commands.RunMode mode)
    {
      try
      {
        if (doc == null)
        {
          Rhino.RhinoApp.WriteLine(ql.sc.QI());
          return Result.Failure;
        }

        // ---------------------------------------------------------------------
        // 第一步：選擇第 1 筆文字
        // ---------------------------------------------------------------------
        var go1 = new GetObject();
        go1.SetCommandPrompt(ql.sc.Qi());
        go1.GeometryFilter = ObjectType.Annotation;     // TextEntity 在 Rhino 中屬於 Annotation
        go1.SubObjectSelect = false;                    // 不選取單一控制點
        go1.GroupSelect = false;                        // 不選取群組
        go1.AcceptNothing(false);

        var res1 = go1.Get();
        if (res1 == GetResult.Cancel) return Result.Cancel;
        if (res1 != GetResult.Object || go1.ObjectCount == 0)
          return Result.Nothing;

        var obj1 = go1.Object(0).Object();
        if (obj1 == null || !(obj1.Geometry is Rhino.Geometry.TextEntity ta))
        {
          Rhino.RhinoApp.WriteLine(ql.sc.QJ());
          return Result.Nothing;
        }

        // ---------------------------------------------------------------------
        // 第二步：選擇第 2 筆文字
        // ---------------------------------------------------------------------
        var go2 = new GetObject();
        go2.SetCommandPrompt(ql.sc.Qj());
        go2.GeometryFilter = ObjectType.Annotation;
        go2.SubObjectSelect = false;
        go2.GroupSelect = false;
        go2.AcceptNothing(false);
        go2.EnablePreSelect(false, true);

        var res2 = go2.Get();
        if (res2 == GetResult.Cancel) return Result.Cancel;
        if (res2 != GetResult.Object || go2.ObjectCount == 0)
          return Result.Nothing;

        var obj2 = go2.Object(0).Object();
        if (obj2 == null || !(obj2.Geometry is Rhino.Geometry.TextEntity tb))
        {
          Rhino.RhinoApp.WriteLine(ql.sc.QK());
          return Result.Nothing;
        }

        // ---------------------------------------------------------------------
        // 執行交換：只換內容，不換任何位置/樣式等參數
        // ---------------------------------------------------------------------
        string contentA = ta.PlainText ?? ql.sc.J();
        // Both contents are read before either entity changes, so the swap uses the original
        // values; a null PlainText becomes ql.sc.J().
        string contentB = tb.PlainText ?? ql.sc.J();

        // Both replacements share one undo record, and finally ends it even if a replace throws.
        var undo = doc.BeginUndoRecord(this.EnglishName);
        try
        {
          // Only PlainText is set on each object's geometry, and Replace writes it back, so
          // placement, justification and style stay the same.
          ta.PlainText = contentB;
          tb.PlainText = contentA;

          doc.Objects.Replace(obj1.Id, ta);
          doc.Objects.Replace(obj2.Id, tb);
        }
        finally
        {
          doc.EndUndoRecord(undo);
        }

        doc.Views.Redraw();
        return Result.Success;
      }
      catch (System.Exception ex)
      {
        Rhino.RhinoApp.WriteLine(ql.sc.Qk() + ex.Message);
        Rhino.RhinoApp.WriteLine(ql.sc.QL());
        return Result.Failure;
      }
    }
  }
}
