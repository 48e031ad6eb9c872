using System;
using Eto.Drawing;
using Eto.Forms;
using static VELBEREX.FENSABEX_TM_Env;

namespace VELBEREX
{
    /// <summary>
    /// Icon button. Active buttons render a black tile with a runtime-drawn vector icon;
    /// inactive buttons render a solid flat color and are non-interactive.
    /// </summary>
    public class FENSABEX_TM_IconButton : Drawable
    {
        private static readonly Color s_activeColor = Colors.Black;
        private static readonly Color s_pressedColor = Colors.White;
        private static readonly Color s_inactiveColor = Color.Parse(ET("6c0730221c5712"));

        private readonly bool _isActive;
        private readonly FENSABEX_TM_IconKind _kind;
        private bool _isPressed;

        /// <summary>
        /// Fires on mouse-up after a press on the active button.
        /// </summary>
        public event EventHandler Clicked;

        public FENSABEX_TM_IconButton(bool isActive, FENSABEX_TM_IconKind kind)
        {
            _isActive = isActive;
            _kind = kind;
            this.Size = new Size(62, 49);

            // Only active buttons subscribe to mouse events, so an inactive button never shows a
            // pressed state and never raises Clicked.
            if (_isActive)
            {
                this.MouseDown += OnPress;
                this.MouseUp += OnRelease;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                var graphics = e.Graphics;

                Color bg = _isActive
                    ? (_isPressed ? s_pressedColor : s_activeColor)
                    : s_inactiveColor;
                graphics.FillRectangle(bg, new RectangleF(0, 0, this.Width, this.Height));

                // Inactive tiles are only the flat fill, with no icon drawn.
                if (!_isActive)
                    return;

                // Inset canvas within the 62x49 cell. Icons are square-ish,
                // so fit the largest centered square that fits inside the control.
                float inset = 6f;
                float availW = this.Width - inset * 2;
                float availH = this.Height - inset * 2;
                // Largest centered square inside the inset. For 62x49 with inset 6: available
                // 50x37, so drawSize is 37, offsetX 12.5 and offsetY 6.
                float drawSize = Math.Min(availW, availH);
                float offsetX = (this.Width - drawSize) / 2f;
                float offsetY = (this.Height - drawSize) / 2f;

                var iconRect = new RectangleF(offsetX, offsetY, drawSize, drawSize);
                FENSABEX_TM_IconPainter.Paint(graphics, iconRect, _kind);
            }
            catch (Exception ex)
            {
                // Paint errors are logged here instead of propagating out of the paint handler.
                FENSABEX_TM_Config.Error(ET("6c0730221c5713"), ex.Message);
            }
        }

        private void OnPress(object sender, MouseEventArgs e)
        {
            _isPressed = true;
            Invalidate();
        }

        private void OnRelease(object sender, MouseEventArgs e)
        {
            // Clicked fires only when this button saw the press first. A release with no prior
            // press just repaints.
            bool wasPressed = _isPressed;
            _isPressed = false;
            Invalidate();
            if (wasPressed)
                Clicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
