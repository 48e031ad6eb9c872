/*
 * Draws an icon-only button: a filled background whose color follows the pressed state, with the
 * icon of the given kind painted into a centered square by the icon painter. Mouse down sets the
 * pressed flag and repaints. Mouse up clears the flag, repaints, and raises Clicked only if a
 * press had been recorded.
 */
using Eto.Drawing;
using Eto.Forms;
using System;

namespace VELBEREX
{
    /// <summary>
    /// Reusable icon-only Drawable button. Paints the icon directly via
    /// `FENSABEX_GCM_IconPainter` with a small padding around the icon. The
    /// background color flips while the button is pressed.
    /// </summary>
    public class FENSABEX_GCM_IconButton : Drawable
    {
        private readonly FENSABEX_GCM_IconKind _kind;
        private static readonly Color _normalBg = Colors.Black;
        private static readonly Color _pressedBg = Colors.White;
        private bool _isPressed;

        public event EventHandler Clicked;

        public FENSABEX_GCM_IconButton(FENSABEX_GCM_IconKind kind)
        {
            _kind = kind;
            Size = new Size(88, 70);
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            _isPressed = true;
            Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // The flag is captured before the reset so that Clicked fires only for a release that
            // follows a press on this control.
            bool wasPressed = _isPressed;
            _isPressed = false;
            Invalidate();
            if (wasPressed)
            {
                Clicked?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                var g = e.Graphics;
                Color bg = _isPressed ? _pressedBg : _normalBg;
                g.FillRectangle(bg, new RectangleF(
                    0f, 0f, Width, Height));

                // The icon is the largest square that fits inside the padded area, centered both
                // ways. At the default 88x70 size the area is 76x58, so the square side is 58 and
                // its corner is at (15, 6).
                const float pad = 6f;
                float availW = Width - 2f * pad;
                float availH = Height - 2f * pad;
                float size = Math.Min(availW, availH);
                float x = (Width - size) / 2f;
                float y = (Height - size) / 2f;
                var iconRect = new RectangleF(x, y, size, size);

                FENSABEX_GCM_IconPainter.Paint(g, iconRect, _kind);
            }
            catch (Exception ex)
            {
                // Paint errors are logged rather than thrown out of the paint handler.
                FENSABEX_GCM_Config.Error("Paint failed", ex.Message);
            }
        }
    }
}
