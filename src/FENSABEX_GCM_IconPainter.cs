/*
 * Draws a small vector icon into a rectangle using percent coordinates: two red vertical guides, a
 * box centred on each guide, and a red arrow pointing from the left box to the right one. The GC
 * kind draws both boxes solid, and any other kind draws the left box dashed. P converts a percent
 * position into a point inside the rectangle.
 */
using System;
using Eto.Drawing;
using Rhino;

namespace VELBEREX
{
    /// 미니 아이콘의 벡터 도형 캔버스
    public static class FENSABEX_GCM_IconPainter
    {
        // 두 모양 공통 안내선(빨간 세로선)
        private static readonly Color AnnotColor = Colors.Red;

        // 사각형 테두리
        private static readonly Color BlockEdgeColor = Color.Parse("#5C4A3A");

        // 화살표 가로선
        private static readonly Color ArrowColor = Colors.Red;

        public static void Paint(Graphics g, RectangleF rect, FENSABEX_GCM_IconKind kind)
        {
            try
            {
                // 세로 안내선은 두 모양 공통이다.
                using (var lineP = new Pen(AnnotColor, 1.2f))
                {
                    g.DrawLine(lineP, P(rect, 25, 10), P(rect, 25, 90));
                    g.DrawLine(lineP, P(rect, 75, 10), P(rect, 75, 90));
                }

                // 두 안내선 가운데에 놓이는 사각형 자리.
                float rs = 9;
                // rs is half the box size in percent, so each box spans 18% and is centred on a
                // guide. In a 100x100 rectangle at the origin, the left box is (16, 41, 18, 18).
                var rOrigin = new RectangleF(
                    rect.X + rect.Width * (25 - rs) / 100f,
                    rect.Y + rect.Height * (50 - rs) / 100f,
                    rect.Width * 18 / 100f, rect.Height * 18 / 100f);
                var rPlane = new RectangleF(
                    rect.X + rect.Width * (75 - rs) / 100f,
                    rect.Y + rect.Height * (50 - rs) / 100f,
                    rect.Width * 18 / 100f, rect.Height * 18 / 100f);

                if (kind == FENSABEX_GCM_IconKind.GC)
                {
                    // GC: 양쪽 모두 실선 사각형.
                    using (var boxP = new Pen(BlockEdgeColor, 1.6f))
                    {
                        g.DrawRectangle(boxP, rOrigin);
                        g.DrawRectangle(boxP, rPlane);
                    }
                }
                else
                {
                    // GM: 오른쪽은 실선 사각형, 왼쪽은 점선 사각형.
                    using (var boxP = new Pen(BlockEdgeColor, 1.6f))
                        g.DrawRectangle(boxP, rPlane);
                    using (var dashP = new Pen(BlockEdgeColor, 1.4f) { DashStyle = new DashStyle(0, new float[] { 2f, 1.2f }) })
                        g.DrawRectangle(dashP, rOrigin);
                }

                // 두 사각형 사이의 화살표.
                using (var arrowPen = new Pen(ArrowColor, 1.4f))
                {
                    // The shaft stops 2% short of each box edge and runs from x 36% to 64%. The
                    // two head strokes reach back and out by 5% of the width, so in a 100x100
                    // rectangle they end at (59, 45) and (59, 55).
                    PointF a2 = P(rect, 25 + rs + 2, 50);
                    PointF b2 = P(rect, 75 - rs - 2, 50);
                    g.DrawLine(arrowPen, a2, b2);
                    float al = rect.Width * 0.05f;
                    g.DrawLine(arrowPen, b2, new PointF(b2.X - al, b2.Y - al));
                    g.DrawLine(arrowPen, b2, new PointF(b2.X - al, b2.Y + al));
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is logged and the rest of the icon is skipped.
                FENSABEX_GCM_Config.Error("IconPainter", ex.Message);
            }
        }

        /// <summary>
        /// px and py are percentages: 0 is the rectangle's left or top edge and 100 its right or
        /// bottom edge.
        /// </summary>
        private static PointF P(RectangleF r, float px, float py)
        {
            return new PointF(
                r.X + r.Width * (px / 100f),
                r.Y + r.Height * (py / 100f));
        }
    }
}
