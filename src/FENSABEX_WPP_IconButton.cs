/*
 * Provides a fixed-size clickable icon control. Mouse down marks it pressed and repaints it with
 * the highlight background. Mouse up clears that state, repaints, and raises Clicked only if a
 * press was recorded. OnPaint fills the background and asks the icon painter to draw the icon in a
 * centered square.
 */
using Eto.Drawing;
using Eto.Forms;
using System;

namespace VELBEREX
{
    public class FENSABEX_WPP_IconButton : Drawable
    {
        private static readonly Color NormalColor = Colors.Black;
        private static readonly Color HighlightColor = Color.Parse(ql.sc.lM());

        private readonly FENSABEX_WPP_IconKind _kind;
        private bool _pressed;

        public event EventHandler Clicked;

        public FENSABEX_WPP_IconButton(FENSABEX_WPP_IconKind kind)
        {
            _kind = kind;
            Size = new Eto.Drawing.Size(98, 98);
            MouseDown += (s, e) => { _pressed = true; Invalidate(); };
            MouseUp += (s, e) =>
            {
                bool wasPressed = _pressed;
                _pressed = false;
                Invalidate();
                // A mouse up without a prior press on this control does not count as a click.
                if (wasPressed)
                    Clicked?.Invoke(this, EventArgs.Empty);
            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                var g = e.Graphics;

                Color bg = _pressed ? HighlightColor : NormalColor;
                g.FillRectangle(bg, new RectangleF(0, 0, Width, Height));

                float margin = 4f;
                float drawableW = Width - 2 * margin;
                float drawableH = Height - 2 * margin;
                // At the default 98x98 size the icon square is 90 wide at (4,4); at 120x98 it
                // stays 90 wide but moves to x = 15.
                float side = Math.Min(drawableW, drawableH);
                float iconX = (Width - side) / 2f;
                float iconY = (Height - side) / 2f;

                var iconRect = new RectangleF(iconX, iconY, side, side);
                FENSABEX_WPP_IconPainter.Paint(g, iconRect, _kind);
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.bi(), ex.Message);
            }
        }
    }
}
