/*
 * Draws small vector icons with Eto.Drawing. Paint picks a routine by FENSABEX_TM_IconKind, and
 * each routine lists its strokes on a 0–100 grid where Y grows upward. The shared helpers P, Line,
 * Rect, Ring, RingEllipse and Arc map that grid into whatever rectangle the caller passes, so one
 * drawing scales to any size. Strokes use two colours: s_lineColor for glyph bodies and
 * s_accentColor for highlights. The pen width is fixed and does not scale with the rectangle. The
 * class keeps no mutable state, and each stroking helper creates and disposes its own pen.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using static VELBEREX.FENSABEX_TM_Env;

namespace VELBEREX
{
    public static class FENSABEX_TM_IconPainter
    {
        /// <summary>
        /// Body colour for every non-accent stroke, parsed once from the ET-produced string when
        /// the class is first used.
        /// </summary>
        private static readonly Color s_lineColor = Color.Parse(ET("6c0730221c570f"));
        private static readonly Color s_accentColor = Colors.Red;
        /// <summary>
        /// Default pen width in device units. It goes straight to Pen, so a 16-pixel icon and a
        /// 64-pixel icon get equally thick lines.
        /// </summary>
        private const float s_lineWidth = 1.2f;

        /// <summary>
        /// A kind not listed in the switch draws nothing. An exception from any draw routine is
        /// caught and reported through FENSABEX_TM_Config.Error with its message, so it does not
        /// reach the caller's paint code, and any strokes already drawn stay on the surface.
        /// </summary>
        public static void Paint(Graphics g, RectangleF rect, FENSABEX_TM_IconKind kind)
        {
            try
            {
                switch (kind)
                {
                    case FENSABEX_TM_IconKind.TTT: Draw_TTT(g, rect); break;
                    case FENSABEX_TM_IconKind.TS: Draw_TS(g, rect); break;
                    case FENSABEX_TM_IconKind.TWOE: Draw_TWOE(g, rect); break;
                    case FENSABEX_TM_IconKind.TCO: Draw_TCO(g, rect); break;
                    case FENSABEX_TM_IconKind.TSW: Draw_TSW(g, rect); break;
                    case FENSABEX_TM_IconKind.TA: Draw_TA(g, rect); break;
                    case FENSABEX_TM_IconKind.TB: Draw_TB(g, rect); break;
                    case FENSABEX_TM_IconKind.ASS: Draw_ASS(g, rect); break;
                    case FENSABEX_TM_IconKind.TGM: Draw_TGM(g, rect); break;
                    case FENSABEX_TM_IconKind.TJ: Draw_TJ(g, rect); break;
                    case FENSABEX_TM_IconKind.PI: Draw_PI(g, rect); break;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221c5711"), ex.Message);
            }
        }

        // -- Shared helpers --

        private static PointF P(RectangleF f, float xN, float yN)
        {
            // 0..100 → physical, Y flipped (art Y=0 bottom, Y=100 top).
            return new PointF(
                f.X + f.Width * (xN / 100f),
                f.Y + f.Height * ((100f - yN) / 100f));
        }

        /// <summary>
        /// Strokes one straight segment between two grid points. Both ends go through P, so the Y
        /// flip applies to each, and a new Pen is built and disposed on every call.
        /// </summary>
        private static void Line(Graphics g, RectangleF f,
                                 float x1, float y1, float x2, float y2,
                                 Color color, float w = s_lineWidth)
        {
            using (var pen = new Pen(color, w))
                g.DrawLine(pen, P(f, x1, y1), P(f, x2, y2));
        }

        /// <summary>
        /// Fills a box whose grid corners are (x1,y1) bottom-left and (x2,y2) top-right. Because P
        /// flips Y, the screen top-left comes from (x1,y2) and the bottom-right from (x2,y1). Width
        /// and height are positive only when x1&lt;x2 and y1&lt;y2. In a 32×32 rect at the origin,
        /// Rect(10,34,20,44) gives tl=(3.2,17.92) and br=(6.4,21.12), a 3.2×3.2 square.
        /// </summary>
        private static void Rect(Graphics g, RectangleF f,
                                 float x1, float y1, float x2, float y2, Color color)
        {
            var tl = P(f, x1, y2);
            var br = P(f, x2, y1);
            g.FillRectangle(color, new RectangleF(tl.X, tl.Y, br.X - tl.X, br.Y - tl.Y));
        }

        private static void Ring(Graphics g, RectangleF f,
                                 float cxN, float cyN, float rN, Color color, float w = s_lineWidth)
        {
            // rN is a radius in grid percent applied to each axis separately, so a non-square rect
            // stretches the ring into an ellipse: with W=40, H=20 and rN=12, rX=4.8 and rY=2.4.
            float rX = f.Width * rN / 100f;
            float rY = f.Height * rN / 100f;
            var center = P(f, cxN, cyN);
            using (var pen = new Pen(color, w))
                g.DrawEllipse(pen, center.X - rX, center.Y - rY, 2 * rX, 2 * rY);
        }

        private static void RingEllipse(Graphics g, RectangleF f,
                                        float cxN, float cyN, float rxN, float ryN,
                                        Color color, float w = s_lineWidth)
        {
            // Unlike Ring, rxN and ryN are full diameters in grid percent, halved here to radii.
            // Draw_PI's 11×24 ellipse in a 32×32 rect gives rX=1.76 and rY=3.84.
            float rX = f.Width * (rxN / 2f) / 100f;
            float rY = f.Height * (ryN / 2f) / 100f;
            var center = P(f, cxN, cyN);
            using (var pen = new Pen(color, w))
                g.DrawEllipse(pen, center.X - rX, center.Y - rY, 2 * rX, 2 * rY);
        }

        /// <summary>
        /// Draws a quadratic Bézier from (x1,y1) to (x2,y2) that passes through (mx,my) at t=0.5.
        /// The curve is approximated by 12 straight segments, computed in grid space and each
        /// mapped through P.
        /// </summary>
        private static void Arc(Graphics g, RectangleF f,
                                float x1, float y1, float mx, float my,
                                float x2, float y2, Color color, float w = s_lineWidth)
        {
            // The control point comes from B(0.5)=0.25·p1+0.5·a+0.25·p2=m, so a=2m−0.5(p1+p2). For
            // Draw_TWOE's lower bowl, (75.6,50)→(84,43.5)→(75.6,37) gives a=(92.4,43.5), and the
            // curve reaches x=84 halfway along.
            float aX = 2 * mx - 0.5f * (x1 + x2);
            float aY = 2 * my - 0.5f * (y1 + y2);
            // The previous sample starts at the first endpoint, so the loop begins at t=1/12 and
            // each segment joins the last sample to the new one. At t=1 the final sample lands
            // exactly on (x2,y2).
            float prevX = x1, prevY = y1;
            const int steps = 12;

            // One pen serves all 12 segments of the curve.
            using (var pen = new Pen(color, w))
            {
                for (int i = 1; i <= steps; i++)
                {
                    float t = i / (float)steps;
                    float om = 1f - t;
                    float x = om * om * x1 + 2 * om * t * aX + t * t * x2;
                    float y = om * om * y1 + 2 * om * t * aY + t * t * y2;
                    g.DrawLine(pen, P(f, prevX, prevY), P(f, x, y));
                    prevX = x;
                    prevY = y;
                }
            }
        }

        // -- Per-kind icon draws --

        private static void Draw_TTT(Graphics g, RectangleF f)
        {
            // T
            Line(g, f, 12, 70, 28, 70, s_lineColor);
            Line(g, f, 20, 70, 20, 42, s_lineColor);
            // E
            Line(g, f, 32, 70, 48, 70, s_lineColor);
            Line(g, f, 32, 56, 44.8f, 56, s_lineColor);
            Line(g, f, 32, 42, 48, 42, s_lineColor);
            Line(g, f, 32, 70, 32, 42, s_lineColor);
            // X
            Line(g, f, 52, 42, 68, 70, s_lineColor);
            Line(g, f, 52, 70, 68, 42, s_lineColor);
            // T
            Line(g, f, 72, 70, 88, 70, s_lineColor);
            Line(g, f, 80, 70, 80, 42, s_lineColor);
            // refresh arrow (red)
            Line(g, f, 25, 28, 65, 28, s_accentColor);
            // Each head stroke runs back 6 units from the tip and 4 up or down, the same head
            // shape used by the arrows in Draw_TWOE and Draw_TSW.
            Line(g, f, 65, 28, 59, 32, s_accentColor);
            Line(g, f, 65, 28, 59, 24, s_accentColor);
            // A vertical bar at x=70, 5 units right of the arrow tip at (65,28). It spans y 22–34,
            // so it stands taller than the arrowhead's 24–32.
            Line(g, f, 70, 22, 70, 34, s_accentColor);
        }

        /// <summary>
        /// Two T glyphs at different sizes sit on either side of a red vertical arrow with heads at
        /// both ends. The left T is 14 units wide and 17 tall; the right one is 28 wide and 45
        /// tall.
        /// </summary>
        private static void Draw_TS(Graphics g, RectangleF f)
        {
            // small T
            Line(g, f, 10, 55, 24, 55, s_lineColor);
            Line(g, f, 17, 38, 17, 55, s_lineColor);
            // large T
            Line(g, f, 68, 75, 96, 75, s_lineColor);
            Line(g, f, 82, 30, 82, 75, s_lineColor);
            // arrow
            Line(g, f, 47, 35, 47, 70, s_accentColor);
            Line(g, f, 47, 70, 44, 65, s_accentColor);
            Line(g, f, 47, 70, 50, 65, s_accentColor);
            Line(g, f, 47, 35, 44, 40, s_accentColor);
            Line(g, f, 47, 35, 50, 40, s_accentColor);
        }

        /// <summary>
        /// Uses the same A and B glyphs as Draw_TSW; only the arrow differs, with a head at the
        /// right end only.
        /// </summary>
        private static void Draw_TWOE(Graphics g, RectangleF f)
        {
            // A
            Line(g, f, 13, 37, 22, 63, s_lineColor);
            Line(g, f, 31, 37, 22, 63, s_lineColor);
            Line(g, f, 17.05f, 47.4f, 26.95f, 47.4f, s_lineColor);
            // arrow (red)
            Line(g, f, 36, 50, 64, 50, s_accentColor);
            Line(g, f, 64, 50, 58, 54, s_accentColor);
            Line(g, f, 64, 50, 58, 46, s_accentColor);
            // B
            Line(g, f, 70, 37, 70, 63, s_lineColor);
            // The B's three horizontal strokes stop at x=75.6, where both Arc bowls start and end,
            // so the bowls meet the bars without a gap.
            Line(g, f, 70, 37, 75.6f, 37, s_lineColor);
            Line(g, f, 70, 50, 75.6f, 50, s_lineColor);
            Line(g, f, 70, 63, 75.6f, 63, s_lineColor);
            Arc(g, f, 75.6f, 50, 84, 43.5f, 75.6f, 37, s_lineColor);
            Arc(g, f, 75.6f, 63, 84, 56.5f, 75.6f, 50, s_lineColor);
        }

        /// <summary>
        /// Two identical T glyphs sit 56 units apart, with centres at x=22 and x=78. The red bars
        /// between them are centred on x=50, halfway between.
        /// </summary>
        private static void Draw_TCO(Graphics g, RectangleF f)
        {
            // T
            Line(g, f, 13, 63, 31, 63, s_lineColor);
            Line(g, f, 22, 37, 22, 63, s_lineColor);
            // equals sign (red)
            Line(g, f, 43, 47, 57, 47, s_accentColor);
            Line(g, f, 43, 53, 57, 53, s_accentColor);
            // T
            Line(g, f, 69, 63, 87, 63, s_lineColor);
            Line(g, f, 78, 37, 78, 63, s_lineColor);
        }

        /// <summary>
        /// Same letters as Draw_TWOE, but the arrow has a head at each end.
        /// </summary>
        private static void Draw_TSW(Graphics g, RectangleF f)
        {
            // A left
            Line(g, f, 13, 37, 22, 63, s_lineColor);
            Line(g, f, 31, 37, 22, 63, s_lineColor);
            Line(g, f, 17.05f, 47.4f, 26.95f, 47.4f, s_lineColor);
            // swap arrow (red)
            Line(g, f, 36, 50, 64, 50, s_accentColor);
            Line(g, f, 36, 50, 42, 54, s_accentColor);
            Line(g, f, 36, 50, 42, 46, s_accentColor);
            Line(g, f, 64, 50, 58, 54, s_accentColor);
            Line(g, f, 64, 50, 58, 46, s_accentColor);
            // B right
            Line(g, f, 70, 37, 70, 63, s_lineColor);
            Line(g, f, 70, 37, 75.6f, 37, s_lineColor);
            Line(g, f, 70, 50, 75.6f, 50, s_lineColor);
            Line(g, f, 70, 63, 75.6f, 63, s_lineColor);
            Arc(g, f, 75.6f, 50, 84, 43.5f, 75.6f, 37, s_lineColor);
            Arc(g, f, 75.6f, 63, 84, 56.5f, 75.6f, 50, s_lineColor);
        }

        private static void Draw_TA(Graphics g, RectangleF f)
        {
            // The red square is filled before the letters, so black strokes painted afterwards
            // stay visible where they cross it. The T stem at x=20 runs down to y=42, inside the
            // square's top edge at 44.
            Rect(g, f, 10, 34, 20, 44, s_accentColor);
            Line(g, f, 12, 70, 28, 70, s_lineColor);
            Line(g, f, 20, 70, 20, 42, s_lineColor);
            Line(g, f, 32, 70, 48, 70, s_lineColor);
            Line(g, f, 32, 56, 44.8f, 56, s_lineColor);
            Line(g, f, 32, 42, 48, 42, s_lineColor);
            Line(g, f, 32, 70, 32, 42, s_lineColor);
            Line(g, f, 52, 42, 68, 70, s_lineColor);
            Line(g, f, 52, 70, 68, 42, s_lineColor);
            Line(g, f, 72, 70, 88, 70, s_lineColor);
            Line(g, f, 80, 70, 80, 42, s_lineColor);
        }

        /// <summary>
        /// Draws a red outline from four Line calls spanning grid 6–94 by 36–76, then the same
        /// letters as Draw_TTT inside it. The letters span 12–88 by 42–70, leaving a 6-unit margin
        /// on every side.
        /// </summary>
        private static void Draw_TB(Graphics g, RectangleF f)
        {
            // frame (red)
            Line(g, f, 6, 36, 94, 36, s_accentColor);
            Line(g, f, 94, 36, 94, 76, s_accentColor);
            Line(g, f, 94, 76, 6, 76, s_accentColor);
            Line(g, f, 6, 76, 6, 36, s_accentColor);
            Line(g, f, 12, 70, 28, 70, s_lineColor);
            Line(g, f, 20, 70, 20, 42, s_lineColor);
            Line(g, f, 32, 70, 48, 70, s_lineColor);
            Line(g, f, 32, 56, 44.8f, 56, s_lineColor);
            Line(g, f, 32, 42, 48, 42, s_lineColor);
            Line(g, f, 32, 70, 32, 42, s_lineColor);
            Line(g, f, 52, 42, 68, 70, s_lineColor);
            Line(g, f, 52, 70, 68, 42, s_lineColor);
            Line(g, f, 72, 70, 88, 70, s_lineColor);
            Line(g, f, 80, 70, 80, 42, s_lineColor);
        }

        /// <summary>
        /// The flag stroke runs from the stem top at (38,70) down-left to (29.9,61). The base bar,
        /// 29 to 47, is centred on the stem at x=38, and the red plus has 11-unit arms around
        /// (70,52.5).
        /// </summary>
        private static void Draw_ASS(Graphics g, RectangleF f)
        {
            // 1
            Line(g, f, 38, 35, 38, 70, s_lineColor);
            Line(g, f, 38, 70, 29.9f, 61, s_lineColor);
            Line(g, f, 29, 35, 47, 35, s_lineColor);
            // plus (red)
            Line(g, f, 59, 52.5f, 81, 52.5f, s_accentColor);
            Line(g, f, 70, 41.5f, 70, 63.5f, s_accentColor);
        }

        /// <summary>
        /// The letters are a narrower copy of Draw_TTT's, each 14 units wide instead of 16 and 25
        /// tall instead of 28, with 3-unit gaps between them. The red strokes sit below-left and
        /// above-right of the letter block.
        /// </summary>
        private static void Draw_TGM(Graphics g, RectangleF f)
        {
            // slash marks (red)
            Line(g, f, 12, 18, 34.8f, 39, s_accentColor);
            Line(g, f, 68.5f, 70, 88, 88, s_accentColor);
            // T
            Line(g, f, 17.5f, 67, 31.5f, 67, s_lineColor);
            Line(g, f, 24.5f, 67, 24.5f, 42, s_lineColor);
            // E
            Line(g, f, 34.5f, 67, 48.5f, 67, s_lineColor);
            Line(g, f, 34.5f, 54.5f, 45.7f, 54.5f, s_lineColor);
            Line(g, f, 34.5f, 42, 48.5f, 42, s_lineColor);
            Line(g, f, 34.5f, 67, 34.5f, 42, s_lineColor);
            // X
            Line(g, f, 51.5f, 42, 65.5f, 67, s_lineColor);
            Line(g, f, 51.5f, 67, 65.5f, 42, s_lineColor);
            // T
            Line(g, f, 68.5f, 67, 82.5f, 67, s_lineColor);
            Line(g, f, 75.5f, 67, 75.5f, 42, s_lineColor);
        }

        /// <summary>
        /// Small digits sit low beside each of the first two Ts, within y 38–47, while those Ts
        /// reach y=60. The right-hand T is larger than the others: 22 wide and 32 tall.
        /// </summary>
        private static void Draw_TJ(Graphics g, RectangleF f)
        {
            // T
            Line(g, f, 7, 60, 21, 60, s_lineColor);
            Line(g, f, 14, 60, 14, 38, s_lineColor);
            // 1
            Line(g, f, 23, 38, 23, 47, s_lineColor);
            Line(g, f, 23, 47, 20.3f, 44.3f, s_lineColor);
            // T
            Line(g, f, 31, 60, 45, 60, s_lineColor);
            Line(g, f, 38, 60, 38, 38, s_lineColor);
            // 2
            Line(g, f, 47, 44.8f, 47, 47, s_lineColor);
            Line(g, f, 47, 47, 52.4f, 47, s_lineColor);
            Line(g, f, 52.4f, 47, 52.4f, 43.9f, s_lineColor);
            Line(g, f, 52.4f, 43.9f, 47, 38, s_lineColor);
            Line(g, f, 47, 38, 52.4f, 38, s_lineColor);
            // arrow (red)
            Line(g, f, 56, 50, 74, 50, s_accentColor);
            Line(g, f, 74, 50, 67, 55, s_accentColor);
            Line(g, f, 74, 50, 67, 45, s_accentColor);
            // T
            Line(g, f, 76, 65, 98, 65, s_lineColor);
            Line(g, f, 87, 65, 87, 33, s_lineColor);
        }

        /// <summary>
        /// The slash runs at 45° through the ring's centre (25,50), with endpoints offset 11.3
        /// units on each axis. The two red ellipses sit 15 units apart on x and are 11 units wide,
        /// leaving a 4-unit gap between them.
        /// </summary>
        private static void Draw_PI(Graphics g, RectangleF f)
        {
            // circle with slash
            Ring(g, f, 25f, 50f, 12f, s_lineColor);
            Line(g, f, 13.7f, 61.3f, 36.3f, 38.7f, s_lineColor);
            // 1 (red)
            Line(g, f, 51f, 38f, 62f, 38f, s_accentColor);
            Line(g, f, 56.5f, 38f, 56.5f, 62f, s_accentColor);
            Line(g, f, 56.5f, 62f, 51.5f, 56.5f, s_accentColor);
            // 0 0 (red)
            RingEllipse(g, f, 71.5f, 50f, 11f, 24f, s_accentColor);
            RingEllipse(g, f, 86.5f, 50f, 11f, 24f, s_accentColor);
        }
    }
}
