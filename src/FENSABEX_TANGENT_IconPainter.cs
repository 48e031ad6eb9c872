/*
 * Draws two vector icons for a tangent tool into a given rectangle. Paint picks a routine by kind,
 * and each routine places a small and a large cyan circle plus two red lines. All positions are
 * given as percentages of the rectangle and turned into pixels by Pct. Drawing errors are logged
 * through the config class rather than thrown.
 */
using Eto.Drawing;
using System;

namespace VELBEREX
{
    public static class FENSABEX_TANGENT_IconPainter
    {
        private static readonly Color Cyan = Color.Parse(ql.sc.bI());
        private static readonly Color Red = Colors.Red;

        private const float StrokeWidth = 2f;
        /// <summary>
        /// The small circle sits 25% across with radius 8%, and the large one 72% across with
        /// radius 22%; both are centered at mid height.
        /// </summary>
        private const float SmallCircleXPct = 25f;
        private const float CircleYPct = 50f;
        private const float SmallCircleRadiusPct = 8f;
        private const float LargeCircleXPct = 72f;
        private const float LargeCircleYPct = 50f;
        private const float LargeCircleRadiusPct = 22f;

        public static void Paint(Graphics g, RectangleF rect, FENSABEX_TANGENT_IconKind kind)
        {
            try
            {
                // A kind without a case here paints nothing.
                switch (kind)
                {
                    case FENSABEX_TANGENT_IconKind.External:
                        PaintExternal(g, rect);
                        break;
                    case FENSABEX_TANGENT_IconKind.Internal:
                        PaintInternal(g, rect);
                        break;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_TANGENT_Config.Error(ql.sc.bh(), ex.Message);
            }
        }

        /// <summary>
        /// Maps percentages to a point with y counted upward: in a rectangle at (0,0) sized
        /// 100x100, yPct 25 gives y = 75.
        /// </summary>
        private static PointF Pct(RectangleF rect, float xPct, float yPct)
        {
            return new PointF(
                rect.X + rect.Width * (xPct / 100f),
                rect.Y + rect.Height * ((100f - yPct) / 100f));
        }

        private static void Line(Graphics g, RectangleF rect,
                                float x1, float y1, float x2, float y2,
                                Color c, float w = StrokeWidth)
        {
            using (var pen = new Pen(c, w))
            {
                g.DrawLine(pen, Pct(rect, x1, y1), Pct(rect, x2, y2));
            }
        }

        private static void Circle(Graphics g, RectangleF rect,
                                   float xPct, float yPct, float rPct,
                                   Color c, float w = StrokeWidth)
        {
            // Radii scale with width and height separately, so a non-square rectangle yields
            // ellipses.
            float rPx = rect.Width * rPct / 100f;
            float rPy = rect.Height * rPct / 100f;
            var center = Pct(rect, xPct, yPct);
            using (var pen = new Pen(c, w))
            {
                g.DrawEllipse(pen, center.X - rPx, center.Y - rPy, 2f * rPx, 2f * rPy);
            }
        }

        private static void PaintExternal(Graphics g, RectangleF rect)
        {
            Circle(g, rect, SmallCircleXPct, CircleYPct, SmallCircleRadiusPct, Cyan);
            Circle(g, rect, LargeCircleXPct, LargeCircleYPct, LargeCircleRadiusPct, Cyan);
            // Each endpoint lies on a circle: (22.62,57.64) is about 8 units from (25,50), and
            // (65.45,71) about 22 from (72,50). So both lines touch the outer sides of the two
            // circles.
            Line(g, rect, 22.62f, 57.64f, 65.45f, 71f, Red);
            Line(g, rect, 22.62f, 42.36f, 65.45f, 29f, Red);
        }

        private static void PaintInternal(Graphics g, RectangleF rect)
        {
            Circle(g, rect, SmallCircleXPct, CircleYPct, SmallCircleRadiusPct, Cyan);
            Circle(g, rect, LargeCircleXPct, LargeCircleYPct, LargeCircleRadiusPct, Cyan);
            // These endpoints also lie on the circles, but on opposite sides, so the two lines
            // cross between the circles.
            Line(g, rect, 30.11f, 56.16f, 57.96f, 33.06f, Red);
            Line(g, rect, 30.11f, 43.84f, 57.96f, 66.94f, Red);
        }
    }
}
