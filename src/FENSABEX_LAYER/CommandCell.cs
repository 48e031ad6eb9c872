using System;
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    /// <summary>
    /// A hand-painted, fixed-size button. Its text is looked up on every paint, so callers only
    /// need to repaint it.
    /// </summary>
    public class FENSABEX_LAYER_Cell : Drawable
    {
        private readonly FENSABEX_LAYER_CommandDef m_cmd;

        private bool m_pressed;

        private static readonly Color s_pendingBackground = Color.Parse(ql.sc.bJ());

        public static readonly Size CellSize = new Size(100, 36);

        public event EventHandler Clicked;

        public FENSABEX_LAYER_Cell(FENSABEX_LAYER_CommandDef cmd)
        {
            m_cmd = cmd;
            m_pressed = false;
            base.Size = CellSize;
            // Pending cells get no mouse handlers. They never show as pressed and never raise
            // Clicked.
            if (!cmd.IsPending)
            {
                base.MouseDown += HandleMouseDown;
                base.MouseUp += HandleMouseUp;
                base.MouseLeave += HandleMouseLeave;
            }
            base.Paint += HandlePaint;
        }

        public void RefreshLabel()
        {
            try
            {
                Invalidate();
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.NO(), ex.Message);
            }
        }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the
                // control. A 100x36 cell draws a 99x35 rectangle.
                RectangleF rectangleF = new RectangleF(0f, 0f, Width - 1, Height - 1);
                // Pending cells use their own fixed background with black text. Pressing swaps
                // white and black.
                Color fillColor = (m_cmd.IsPending ? s_pendingBackground : ((!m_pressed) ? Colors.White : Colors.Black));
                Color textColor = (m_cmd.IsPending ? Colors.Black : ((!m_pressed) ? Colors.Black : Colors.White));
                graphics.FillRectangle(fillColor, rectangleF);
                graphics.DrawRectangle(Colors.Black, rectangleF);
                string text = FENSABEX_LAYER_Session.Instance.LabelFor(m_cmd.Key);
                if (!string.IsNullOrEmpty(text))
                {
                    Font font = Fonts.Sans(9f, FontStyle.Bold);
                    SizeF sizeF = graphics.MeasureString(font, text);
                    // Centres the text. Text 40 wide in a 100-wide cell starts at x = 30.
                    float x = (float)(Width - sizeF.Width) / 2f;
                    float y = (float)(Height - sizeF.Height) / 2f;
                    graphics.DrawText(font, textColor, x, y, text);
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.O(), ex.Message);
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_pressed = true;
                Invalidate();
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.No(), ex.Message);
            }
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bool wasPressed = m_pressed;
                m_pressed = false;
                Invalidate();
                // Clicked fires only when the press began on this cell and the release lands
                // inside its bounds.
                bool inside = e.Location.X >= 0f && e.Location.Y >= 0f && e.Location.X < (float)Width && e.Location.Y < (float)Height;
                if (wasPressed && inside)
                {
                    Clicked?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.NP(), ex.Message);
            }
        }

        /// <summary>
        /// Leaving while pressed clears the press, so re-entering and releasing does not click.
        /// </summary>
        private void HandleMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_pressed)
                {
                    m_pressed = false;
                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.Np(), ex.Message);
            }
        }
    }
}
