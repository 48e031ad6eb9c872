/*
 * Draws one of the command glyphs into a rectangle supplied by the caller. Paint dispatches on the
 * kind to a per-glyph routine. Each routine places its shapes on a 0–100 grid with v pointing up,
 * and P maps that grid onto the rectangle. The helpers L, RectPath, FilledRect and CircleOutline
 * all go through P, so every glyph scales with the rectangle it is given.
 */
using System;
using Eto.Drawing;

namespace VELBEREX
{
  // Draws a FENSABEX_BM_IconKind inside the given RectangleF. Stroke black/red, lineweight 1.2,
  // P(u,v)→(x+w·u/100, y+h·(100−v)/100), full opacity, no shadows.
  public static class FENSABEX_BM_IconPainter
  {
    /// <summary>
    /// Default pen width for L, RectPath and CircleOutline. FilledRect fills without any stroke.
    /// </summary>
    private const float LW = 1.2f;
    private static readonly Color StrokeBlack = Color.Parse("#000000");
    private static readonly Color StrokeRed = Colors.Red;

    public static void Paint(Graphics g, RectangleF rect, FENSABEX_BM_IconKind kind)
    {
      try
      {
        // A kind with no case draws nothing and raises no error. ADDBL is drawn by PaintWaypoint.
        switch (kind)
        {
          case FENSABEX_BM_IconKind.BrickMark: PaintBrickMark(g, rect); break;
          case FENSABEX_BM_IconKind.ShippingBox: PaintShippingBox(g, rect); break;
          case FENSABEX_BM_IconKind.ArrowCrosshair: PaintArrowCrosshair(g, rect); break;
          case FENSABEX_BM_IconKind.GraphMountains: PaintGraphMountains(g, rect); break;
          case FENSABEX_BM_IconKind.ParkingBeams: PaintParkingBeams(g, rect); break;
          case FENSABEX_BM_IconKind.LeafFence: PaintLeafFence(g, rect); break;
          case FENSABEX_BM_IconKind.Terrain: PaintTerrain(g, rect); break;
          case FENSABEX_BM_IconKind.SplineDotted: PaintSplineDotted(g, rect); break;
          case FENSABEX_BM_IconKind.ADDBL: PaintWaypoint(g, rect); break;
          case FENSABEX_BM_IconKind.Road: PaintRoad(g, rect); break;
          case FENSABEX_BM_IconKind.AddblockCustom: PaintAddblockCustom(g, rect); break;
        }
      }
      catch (Exception ex)
      {
        // Drawing errors are logged and swallowed, so the caller's paint continues.
        FENSABEX_BM_Config.Error(nameof(Paint), ex.Message);
      }
    }

    // ---- shared stroke helpers ----

    // Maps 0–100 × 0–100 icon space to panel coords (Y flipped: 100 − v)
    private static PointF P(RectangleF rect, float u, float v)
    {
      // For rect (12.5, 6, 37, 37) with u=20, v=20: x = 12.5 + 37·0.2 = 19.9 and y = 6 + 37·0.8 =
      // 35.6, which puts low v near the bottom.
      return new PointF(rect.X + rect.Width * (u / 100f), rect.Y + rect.Height * ((100f - v) / 100f));
    }

    /// <summary>
    /// A new pen is created and disposed for every segment, so each segment can take its own colour
    /// and width.
    /// </summary>
    private static void L(Graphics g, RectangleF rect, float u1, float v1, float u2, float v2, Color col, float lw = LW)
    {
      using (var pen = new Pen(col, lw))
        g.DrawLine(pen, P(rect, u1, v1), P(rect, u2, v2));
    }

    /// <summary>
    /// Traces the four edges corner to corner, so any two opposite corners give the same outline.
    /// </summary>
    private static void RectPath(Graphics g, RectangleF rect, float u1, float v1, float u2, float v2, Color col, float lw = LW)
    {
      L(g, rect, u1, v1, u2, v1, col, lw);
      L(g, rect, u2, v1, u2, v2, col, lw);
      L(g, rect, u2, v2, u1, v2, col, lw);
      L(g, rect, u1, v2, u1, v1, col, lw);
    }

    private static void FilledRect(Graphics g, RectangleF rect, float u1, float v1, float u2, float v2, Color col)
    {
      // Because Y is flipped, (u1, v2) is the top-left and (u2, v1) the bottom-right corner.
      // Callers must pass u1 < u2 and v1 < v2, or the width or height comes out negative.
      PointF a = P(rect, u1, v2), b = P(rect, u2, v1);
      g.FillRectangle(col, new RectangleF(a.X, a.Y, b.X - a.X, b.Y - a.Y));
    }

    private static void CircleOutline(Graphics g, RectangleF rect, float cu, float cv, float r, Color col, float lw = LW)
    {
      // The radius is scaled per axis, so a non-square rect gives an ellipse. At r = 2 in a 37-px
      // square the radius is 0.74 px.
      float rx = rect.Width * r / 100f, ry = rect.Height * r / 100f;
      PointF c = P(rect, cu, cv);
      using (var pen = new Pen(col, lw))
        g.DrawEllipse(pen, c.X - rx, c.Y - ry, 2f * rx, 2f * ry);
    }

    // ---- glyphs ----

    static void PaintBrickMark(Graphics g, RectangleF rect)
    {
      // A black outlined square with a red filled square centred inside it.
      RectPath(g, rect, 20, 20, 80, 80, StrokeBlack);
      FilledRect(g, rect, 35, 35, 65, 65, StrokeRed);
    }

    static void PaintShippingBox(Graphics g, RectangleF rect)
    {
      // A black square with a red five-sided outline above its top-right corner. A small red
      // circle sits at (66, 84), and a red line runs from that circle to the square's corner (70,
      // 70).
      RectPath(g, rect, 15, 15, 70, 70, StrokeBlack);
      L(g, rect, 60, 72, 90, 72, StrokeRed);
      L(g, rect, 90, 72, 90, 90, StrokeRed);
      L(g, rect, 90, 90, 66, 90, StrokeRed);
      L(g, rect, 66, 90, 60, 84, StrokeRed);
      L(g, rect, 60, 84, 60, 72, StrokeRed);
      CircleOutline(g, rect, 66, 84, 2, StrokeRed);
      L(g, rect, 66, 84, 70, 70, StrokeRed);
    }

    static void PaintArrowCrosshair(Graphics g, RectangleF rect)
    {
      // A black square with a short red cross centred at (22, 30), just left of its lower-left
      // corner.
      RectPath(g, rect, 30, 30, 85, 85, StrokeBlack);
      L(g, rect, 15, 30, 29, 30, StrokeRed);
      L(g, rect, 22, 23, 22, 37, StrokeRed);
    }

    static void PaintGraphMountains(Graphics g, RectangleF rect)
    {
      // Two black boxes side by side. A red double-headed arrow spans the gap at v = 50, with each
      // head made of two 4-unit strokes.
      RectPath(g, rect, 10, 30, 40, 70, StrokeBlack);
      RectPath(g, rect, 60, 30, 90, 70, StrokeBlack);
      L(g, rect, 42, 50, 58, 50, StrokeRed);
      L(g, rect, 42, 50, 46, 53, StrokeRed);
      L(g, rect, 42, 50, 46, 47, StrokeRed);
      L(g, rect, 58, 50, 54, 53, StrokeRed);
      L(g, rect, 58, 50, 54, 47, StrokeRed);
    }

    static void PaintParkingBeams(Graphics g, RectangleF rect)
    {
      RectPath(g, rect, 30, 15, 70, 50, StrokeBlack);
      // Six red segments form a closed polyline that ends where it started, at (90.83, 86.55).
      L(g, rect, 90.83f, 86.55f, 38.91f, 49.25f, StrokeRed);
      L(g, rect, 38.91f, 49.25f, 58.69f, 54.88f, StrokeRed);
      L(g, rect, 58.69f, 54.88f, 10.9f, 14.17f, StrokeRed);
      L(g, rect, 10.9f, 14.17f, 67.03f, 58.99f, StrokeRed);
      L(g, rect, 67.03f, 58.99f, 49.67f, 54.25f, StrokeRed);
      L(g, rect, 49.67f, 54.25f, 90.83f, 86.55f, StrokeRed);
    }

    static void PaintSplineDotted(Graphics g, RectangleF rect)
    {
      // The red diagonals run from 20 to 80, so they extend past the 30–70 square on every side.
      RectPath(g, rect, 30, 30, 70, 70, StrokeBlack);
      L(g, rect, 20, 20, 80, 80, StrokeRed);
      L(g, rect, 20, 80, 80, 20, StrokeRed);
    }

    static void PaintLeafFence(Graphics g, RectangleF rect)
    {
      // The red cross arms span 35–65, so they reach past the radius-10 circle.
      RectPath(g, rect, 15, 15, 85, 85, StrokeBlack);
      CircleOutline(g, rect, 50, 50, 10, StrokeRed);
      L(g, rect, 35, 50, 65, 50, StrokeRed);
      L(g, rect, 50, 35, 50, 65, StrokeRed);
    }

    static void PaintTerrain(Graphics g, RectangleF rect)
    {
      // Nine red strokes sit below the box in three groups of three. Each group is the previous
      // one shifted about 9.3 units in u.
      RectPath(g, rect, 20, 40, 80, 85, StrokeBlack);
      L(g, rect, 40.55f, 25.09f, 36.7f, 15f, StrokeRed);
      L(g, rect, 43.24f, 18.57f, 38.06f, 18.57f, StrokeRed);
      L(g, rect, 44.68f, 15f, 40.62f, 25.09f, StrokeRed);
      L(g, rect, 49.88f, 25.09f, 46.05f, 15f, StrokeRed);
      L(g, rect, 52.55f, 18.57f, 47.4f, 18.57f, StrokeRed);
      L(g, rect, 53.99f, 15f, 49.93f, 25.09f, StrokeRed);
      L(g, rect, 59.19f, 25.09f, 55.36f, 15f, StrokeRed);
      L(g, rect, 61.82f, 18.57f, 56.72f, 18.57f, StrokeRed);
      L(g, rect, 63.26f, 15f, 59.19f, 25.09f, StrokeRed);
    }

    static void PaintAddblockCustom(Graphics g, RectangleF rect)
    {
      // The red square is drawn first. The black path then starts on its bottom edge, goes down,
      // right and up, and returns to its right edge, outlining a second offset square behind it.
      RectPath(g, rect, 10, 30, 60, 80, StrokeRed);
      L(g, rect, 40, 30, 40, 20, StrokeBlack);
      L(g, rect, 40, 20, 90, 20, StrokeBlack);
      L(g, rect, 90, 20, 90, 70, StrokeBlack);
      L(g, rect, 60, 70, 90, 70, StrokeBlack);
    }

    static void PaintRoad(Graphics g, RectangleF rect)
    {
      // Drawn only with black single lines, not RectPath: a square at 17.5–57.5, a rectangle to
      // its right reaching 82.5, and a sloped top meeting at v = 72.5.
      L(g, rect, 17.5f, 27.5f, 57.5f, 27.5f, StrokeBlack);
      L(g, rect, 17.5f, 27.5f, 17.5f, 57.5f, StrokeBlack);
      L(g, rect, 57.5f, 27.5f, 57.5f, 57.5f, StrokeBlack);
      L(g, rect, 17.5f, 57.5f, 57.5f, 57.5f, StrokeBlack);
      L(g, rect, 17.5f, 57.5f, 37.5f, 72.5f, StrokeBlack);
      L(g, rect, 57.5f, 57.5f, 37.5f, 72.5f, StrokeBlack);
      L(g, rect, 57.5f, 27.5f, 82.5f, 27.5f, StrokeBlack);
      L(g, rect, 57.5f, 57.5f, 82.5f, 57.5f, StrokeBlack);
      L(g, rect, 82.5f, 27.5f, 82.5f, 57.5f, StrokeBlack);
      L(g, rect, 37.5f, 72.5f, 62.5f, 72.5f, StrokeBlack);
      L(g, rect, 62.5f, 72.5f, 82.5f, 57.5f, StrokeBlack);
    }

    static void PaintWaypoint(Graphics g, RectangleF rect)
    {
      // A black square with two small red squares. A red arrow runs from the left square's
      // right-edge midpoint (25, 57.5) to (58, 53), and its head is two short strokes back from
      // the tip.
      RectPath(g, rect, 40, 30, 85, 75, StrokeBlack);
      RectPath(g, rect, 10, 50, 25, 65, StrokeRed);
      RectPath(g, rect, 60, 45, 75, 60, StrokeRed);
      L(g, rect, 25, 57.5f, 58, 53, StrokeRed);
      L(g, rect, 58, 53, 52.64f, 50.7f, StrokeRed);
      L(g, rect, 58, 53, 53.45f, 56.65f, StrokeRed);
    }
  }
}
