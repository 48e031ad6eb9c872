/*
 * Draws three vector icons by kind into a rectangle, using coordinates given as percentages with y
 * counted upward. Make and Del share a cyan circle, a fan of tick lines and a centered label, and
 * Del adds a red cross over them. Front draws an upward arrow above a second label. Colors are
 * read from the design tokens on each access, and drawing errors are logged rather than thrown.
 */
using Eto.Drawing;
using System;

namespace VELBEREX
{
    public static class FENSABEX_WPP_IconPainter
    {
        private static Color Cyan { get { return FENSABEX_WPP_DesignTokens.Cyan; } }
        private static Color Red { get { return FENSABEX_WPP_DesignTokens.Red; } }

        private const float CyanStrokeWidth = 2f;
        private const float ArrowStrokeWidth = 1f;
        private const float CrossStrokeWidth = 3f;

        public static void Paint(Graphics g, RectangleF rect, FENSABEX_WPP_IconKind kind)
        {
            try
            {
                // Kinds without a case paint nothing.
                switch (kind)
                {
                    case FENSABEX_WPP_IconKind.Make:
                        PaintMake(g, rect);
                        break;
                    case FENSABEX_WPP_IconKind.Del:
                        PaintDel(g, rect);
                        break;
                    case FENSABEX_WPP_IconKind.Front:
                        PaintFront(g, rect);
                        break;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.bh(), ex.Message);
            }
        }

        private static PointF Pct(RectangleF rect, float xPct, float yPct)
        {
            // y is flipped: yPct 0 is the bottom edge and 100 the top.
            return new PointF(
                rect.X + rect.Width * (xPct / 100f),
                rect.Y + rect.Height * ((100f - yPct) / 100f));
        }

        private static void LinePct(Graphics g, RectangleF rect,
                                    float x1, float y1, float x2, float y2,
                                    Color c, float w)
        {
            using (var pen = new Pen(c, w))
            {
                g.DrawLine(pen, Pct(rect, x1, y1), Pct(rect, x2, y2));
            }
        }

        private static void CirclePct(Graphics g, RectangleF rect,
                                      float xPct, float yPct, float rPct,
                                      Color c, float w)
        {
            float rPx = rect.Width * rPct / 100f;
            float rPy = rect.Height * rPct / 100f;
            var center = Pct(rect, xPct, yPct);
            using (var pen = new Pen(c, w))
            {
                g.DrawEllipse(pen, center.X - rPx, center.Y - rPy, 2f * rPx, 2f * rPy);
            }
        }

        private static void StrokeText(Graphics g, RectangleF rect,
                                       float xPct, float yPct, string text,
                                       Color textColor, float sizePt, bool bold)
        {
            try
            {
                FontStyle style = bold ? FontStyle.Bold : FontStyle.None;
                // The font is created and disposed on each call, and the text is centered on the
                // percentage point using its measured size.
                using (var font = new Font(ql.sc.eN(), sizePt, style, FontDecoration.None))
                {
                    var size = g.MeasureString(font, text);
                    var pos = Pct(rect, xPct, yPct);
                    float x = pos.X - size.Width / 2f;
                    float y = pos.Y - size.Height / 2f;
                    g.DrawText(font, textColor, new PointF(x, y), text);
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lk(), ex.Message);
            }
        }

        private static void DrawTicks(Graphics g, RectangleF rect,
                                      float cx, float cy, float R,
                                      int count, Color c)
        {
            // 0.707 is about 1/√2, so (x1,y1) and (x2,y2) are corners of the square inscribed in a
            // circle of radius R, all in percent units.
            float r = R * 0.707f;
            float x1 = cx - r, y1 = cy - r;
            float x2 = cx + r, y2 = cy + r;
            // Spaces the lines evenly between the corners, excluding the corners themselves. For
            // R=42 and count=7: r ≈ 29.69 and step ≈ 7.42, so the first line starts at x ≈ 27.73.
            float step = (x2 - x1) / (count + 1);
            for (int i = 1; i <= count; i++)
            {
                float startX = x1 + step * i;
                // endX mirrors startX about cx, so each line runs from the top edge to the bottom
                // edge of the square through the center, forming a fan. The first line runs from x
                // 27.73 to 72.27.
                float endX = x2 - (startX - x1);
                LinePct(g, rect, startX, y2, endX, y1, c, 1f);
            }
        }

        private static void PaintMake(Graphics g, RectangleF rect)
        {
            CirclePct(g, rect, 50f, 50f, 42f, Cyan, CyanStrokeWidth);
            DrawTicks(g, rect, 50f, 50f, 42f, 7, Cyan);
            StrokeText(g, rect, 50f, 50f, ql.sc.lL(), Cyan, 12f, true );
        }

        private static void PaintDel(Graphics g, RectangleF rect)
        {
            CirclePct(g, rect, 50f, 50f, 42f, Cyan, CyanStrokeWidth);
            DrawTicks(g, rect, 50f, 50f, 42f, 7, Cyan);
            StrokeText(g, rect, 50f, 50f, ql.sc.lL(), Cyan, 12f, true);
            // The two lines join opposite corners 15% in from each edge and cross at the center.
            LinePct(g, rect, 15f, 15f, 85f, 85f, Red, CrossStrokeWidth );
            LinePct(g, rect, 15f, 85f, 85f, 15f, Red, CrossStrokeWidth );
        }

        private static void PaintFront(Graphics g, RectangleF rect)
        {
            // The shaft runs down from 85% to 60%, and the two shorter strokes form a head at its
            // top end.
            LinePct(g, rect, 50f, 85f, 50f, 60f, Cyan, CrossStrokeWidth);
            LinePct(g, rect, 50f, 85f, 40f, 75f, Cyan, CrossStrokeWidth);
            LinePct(g, rect, 50f, 85f, 60f, 75f, Cyan, CrossStrokeWidth);
            StrokeText(g, rect, 50f, 30f, ql.sc.ll(), Cyan, 14f, true);
        }
    }
}
