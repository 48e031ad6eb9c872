using System;
using Eto.Drawing;
using VELBEREX;

namespace VELBEREX
{
    public static class FENSABEX_DM_IconPainter
    {
        private const float SW = 1.2f;

        public static void Paint(Graphics g, RectangleF rect, FENSABEX_DM_IconKind kind)
        {
            try
            {
                switch (kind)
                {
                    case FENSABEX_DM_IconKind.DPT:
                        PaintDPT(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.DPT2:
                        PaintDPT2(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.DPT3:
                        PaintDPT3(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.DCOL:
                        PaintDCOL(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.DSET:
                        PaintDSET(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.JDS:
                        PaintJDS(g, rect);
                        break;
                    case FENSABEX_DM_IconKind.JMS:
                        PaintJMS(g, rect);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(ql.sc.bh(), ex.Message);
            }

        }

        private static PointF Pt(RectangleF rect, float xPct, float yPct)
        {
            return new PointF(rect.X + rect.Width * (xPct / 100f), rect.Y + rect.Height * ((100f - yPct) / 100f));
        }

        private static void Ln(Graphics graphics, RectangleF rectangleF, float x1, float y1, float x2, float y2, Color color, float strokeWidth = SW)
        {
            using Pen pen = new Pen(color, strokeWidth);
            graphics.DrawLine(pen, Pt(rectangleF, x1, y1), Pt(rectangleF, x2, y2));
        }

        private static void Rt(Graphics graphics, RectangleF rectangleF, float x1, float y1, float x2, float y2, Color color, float strokeWidth = SW)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, x1, y1, x2, y1, color, strokeWidth);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, x2, y1, x2, y2, color, strokeWidth);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, x2, y2, x1, y2, color, strokeWidth);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, x1, y2, x1, y1, color, strokeWidth);
        }

        private static void Ar(Graphics graphics, RectangleF rectangleF, float fx, float fy, float tx, float ty, Color color, float strokeWidth = SW)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, fx, fy, tx, ty, color, strokeWidth);
            float dx = fx - tx;
            float dy = fy - ty;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            if (!(length < 0.0001f))
            {
                float ux = dx / length;
                float uy = dy / length;
                float nx = -uy;
                float ny = ux;
                float leftX = tx + ux * 4f + nx * 3f;
                float leftY = ty + uy * 4f + ny * 3f;
                float rightX = tx + ux * 4f - nx * 3f;
                float rightY = ty + uy * 4f - ny * 3f;
                VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, tx, ty, leftX, leftY, color, strokeWidth);
                VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, tx, ty, rightX, rightY, color, strokeWidth);
            }
        }

        private static void PaintDPT(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 70f, 80f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 35f, 20f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 40f, 18f, 40f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 60f, 28f, 60f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 12f, 80f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 18f, 67f, 22f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 38f, 67f, 42f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 58f, 67f, 62f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 78f, 67f, 82f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Rt(graphics, rectangleF, 12f, 60f, 88f, 82f, AccentColor, SW);
        }

        private static void PaintDPT2(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 70f, 85f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 65f, 15f, 75f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 85f, 65f, 85f, 75f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 13f, 67f, 17f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 83f, 67f, 87f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 30f, 85f, 30f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 25f, 15f, 35f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 85f, 25f, 85f, 35f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 13f, 27f, 17f, 33f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 83f, 27f, 87f, 33f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Rt(graphics, rectangleF, 41.74f, 23.63f, 57.74f, 76.49f, AccentColor, SW);
        }

        private static void PaintDPT3(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 70f, 85f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 15f, 20f, 15f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 38f, 20f, 38f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 62f, 20f, 62f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 85f, 20f, 85f, 70f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 13f, 67f, 17f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 36f, 67f, 40f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 60f, 67f, 64f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 83f, 67f, 87f, 73f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Rt(graphics, rectangleF, 10f, 15f, 20f, 25f, AccentColor, SW);
        }

        private static void PaintDCOL(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 45f, 32f, 45f, 20f, BackColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 45f, 20f, 80f, 20f, BackColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 20f, 80f, 55f, BackColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 55f, 67f, 55f, BackColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 32f, 45f, 32f, 32f, MiddleColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 32f, 32f, 67f, 32f, MiddleColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 67f, 32f, 67f, 67f, MiddleColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 67f, 67f, 55f, 67f, MiddleColumnColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Rt(graphics, rectangleF, 20f, 45f, 55f, 80f, FrontColumnColor, SW);
        }

        private static void PaintDSET(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 40f, 80f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 20f, 20f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 20f, 80f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 18f, 37f, 22f, 43f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 78f, 37f, 82f, 43f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 50f, 65f, 50f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 56f, 65f, 56f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 62f, 50f, 62f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 40f, 80f, 47f, 73f, AccentColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 47f, 73f, 62f, 88f, AccentColor, SW);
        }

        private static void PaintJDS(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 40f, 80f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 20f, 20f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 20f, 80f, 40f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 18f, 37f, 22f, 43f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 78f, 37f, 82f, 43f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 50f, 65f, 50f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 56f, 65f, 56f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 35f, 62f, 50f, 62f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 42f, 80f, 58f, 80f, AccentColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 50f, 72f, 50f, 88f, AccentColor, SW);
        }

        private static void PaintJMS(Graphics graphics, RectangleF rectangleF)
        {
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 10f, 82f, 28f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 10f, 76f, 10f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 28f, 76f, 28f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 8.5f, 80f, 11.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 26.5f, 80f, 29.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 41f, 82f, 59f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 41f, 76f, 41f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 59f, 76f, 59f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 39.5f, 80f, 42.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 57.5f, 80f, 60.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 72f, 82f, 90f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 72f, 76f, 72f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 90f, 76f, 90f, 82f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 70.5f, 80f, 73.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 88.5f, 80f, 91.5f, 84f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ar(graphics, rectangleF, 19f, 70f, 35f, 45f, AccentColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ar(graphics, rectangleF, 50f, 70f, 50f, 45f, AccentColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ar(graphics, rectangleF, 81f, 70f, 65f, 45f, AccentColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 30f, 80f, 30f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 20f, 22f, 20f, 30f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 80f, 22f, 80f, 30f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 17.5f, 27f, 22.5f, 33f, StrokeColor, SW);
            VELBEREX.FENSABEX_DM_IconPainter.Ln(graphics, rectangleF, 77.5f, 27f, 82.5f, 33f, StrokeColor, SW);
        }

        private static readonly Color StrokeColor = Color.Parse(ql.sc.bI());

        private static readonly Color AccentColor = Colors.Red;

        private static readonly Color FrontColumnColor = Color.FromArgb(255, 0, 0, 255);

        private static readonly Color MiddleColumnColor = Color.FromArgb(0, 200, 0, 255);

        private static readonly Color BackColumnColor = Color.FromArgb(0, 100, 255, 255);
    }
}
