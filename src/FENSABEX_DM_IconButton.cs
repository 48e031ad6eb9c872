using System;
using Eto.Drawing;
using Eto.Forms;
using System.Linq;
using VELBEREX;

namespace VELBEREX
{
    public class FENSABEX_DM_IconButton : Drawable
    {
        private const string ResetText = "RESET";

        private readonly bool _isActive;

        private readonly FENSABEX_DM_IconKind _kind;

        private bool _pressed;

        private static readonly Color NormalColor = Colors.Black;

        private static readonly Color PressedColor = Colors.White;

        private static readonly Color InactiveColor = Color.Parse(ql.sc.bJ());

        private static readonly Color LabelColor = Color.Parse(ql.sc.bI());

        private static readonly Font LabelFont = new Font(FontFamilies.Sans, 11f, FontStyle.Bold, FontDecoration.None);

        public event EventHandler Clicked;

        public FENSABEX_DM_IconButton(bool isActive, FENSABEX_DM_IconKind kind)
        {
            _isActive = isActive;
            _kind = kind;
            Size = new Size(62, 49);
            if (_isActive)
            {
                MouseDown += HandleMouseDown;
                MouseUp += HandleMouseUp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics graphics = e.Graphics;
                Color color = (!_isActive) ? InactiveColor : (_pressed ? PressedColor : NormalColor);
                graphics.FillRectangle(color, new RectangleF(0f, 0f, (float)Width, (float)Height));
                if (!_isActive)
                {
                    return;
                }
                float margin = 6f;
                float availableWidth = (float)Width - 2f * margin;
                float availableHeight = (float)Height - 2f * margin;
                float side = Math.Min(availableWidth, availableHeight);
                float left = (Width - side) / 2f;
                float top = (Height - side) / 2f;
                RectangleF rect = new RectangleF(left, top, side, side);
                if (_kind == FENSABEX_DM_IconKind.REDIM)
                {
                    SizeF textSize = graphics.MeasureString(LabelFont, ql.sc.ej());
                    float textX = ((float)Width - textSize.Width) / 2f;
                    float textY = ((float)Height - textSize.Height) / 2f;
                    graphics.DrawText(LabelFont, LabelColor, textX, textY, ql.sc.ej());
                }
                else
                {
                    FENSABEX_DM_IconPainter.Paint(graphics, rect, _kind);
                }
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(ql.sc.bi(), ex.Message);
            }
        }

        private void HandleMouseDown(object s, MouseEventArgs e)
        {
            _pressed = true;
            Invalidate();
        }
        private void HandleMouseUp(object s, MouseEventArgs e)
        {
            bool wasPressed = _pressed;
            _pressed = false;
            Invalidate();
            if (wasPressed)
            {
                this.Clicked?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
